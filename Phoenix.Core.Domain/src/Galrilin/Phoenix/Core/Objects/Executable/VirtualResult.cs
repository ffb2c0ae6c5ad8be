/*
 * Refers to a result by id and resolves the result object lazily through the object browser
 * service, caching it once it is found. Display text is the result's name. When its grandparent is
 * an executable inside a workflow, the executable name and the names of the enclosing workflows
 * are added in front, up to the owner object. CompareTo sorts by that text, ignoring case.
 */
using System;

using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Workflow;

namespace Galrilin.Phoenix.Core.Objects.Executable
{
    /// <summary>
    /// Encapsulates an IResult which points to an ObjectBase
    /// </summary>
    public class VirtualResult : IComparable<VirtualResult>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="resultId">The Result Id.</param>
        /// <param name="ownerObject">The Object that owns the IResult</param>
         public VirtualResult(Guid resultId, IObject ownerObject)
        {
            this.resultId = resultId;
            this.ownerObject = ownerObject;
        }

        public IObject ResultObject
        {
            get
            {
                return getResultObject();
            }
        }

        public string DisplayText
        {
            get
            {
                return getDisplayText();
            }
        }

        public int CompareTo(VirtualResult other)
        {
            // other must not be null, and both display texts are rebuilt on every comparison.
            return string.Compare(getDisplayText(), other.DisplayText, true);
        }

        private IObject getResultObject()
        {
            // A null lookup result is not cached, so the service is queried again on the next
            // access.
            if (resultObject == null)
                resultObject = ServiceManager.ObjectBrowserService.GetObject(resultId);

            return resultObject;
        }
		
		private string getDisplayText()
		{
			IObject result = getResultObject();
			string displayText = string.Empty;
			if (result != null)
			{
				displayText = result.Name;
						// Only a result whose Parent.Parent is an executable inside a workflow
						// gets the executable name in front; otherwise the plain name is returned.
						IExecutable ownerExecutable = result?.Parent?.Parent as IExecutable;
						if (ownerExecutable != null && ownerExecutable.IsPartOfWorkflow)
						{
							displayText = string.Format("{0}.{1}", ownerExecutable.Name, displayText);
							displayText = addParentWorkflowName(ownerExecutable.Workflow, displayText);
						}
					}
			return displayText;

		}

        private string addParentWorkflowName(IWorkflow workflow, string result)
        {
            // Adds workflow names in front until it reaches the owner object or a workflow that is
            // not nested. Example: result "Out" of executable "Calc" inside workflow "Inner",
            // which is inside "Outer", with owner "Outer", gives "Inner.Calc.Out".
            if ((workflow != this.ownerObject) && workflow.IsPartOfWorkflow)
            {
                result = string.Format("{0}.{1}", workflow.Name, result);
                result = addParentWorkflowName(workflow.Workflow, result);
            }

            return result;
        }

        #region DataMembers
        private Guid resultId;
        private IObject resultObject;
        private IObject ownerObject;
        #endregion
    }
}
