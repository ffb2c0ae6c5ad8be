/*
 * Diagram object with the fixed object type "Run". Its image index is loaded on first use from the
 * embedded "run.png" resource and cached in a static field shared by all instances. New instances
 * get their initial name from a shared object resource string.
 */
using System;
using System.Runtime.Serialization;

using Galrilin.Phoenix.Core.Objects.ExtendedProperties;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Tasking;
using Galrilin.Phoenix.Core.Validation;
using Galrilin.Phoenix.Core.Workflow;
using Galrilin.Phoenix.Core.StatisticsAndDesign;
using Galrilin.Phoenix.Core.StatisticsAndDesign.DataModel; using Galrilin.Phoenix.Core.Utils;

namespace Galrilin.Phoenix.Core.Objects.Executable
{
    #region RunObject
    [Serializable()]
    public class RunObject : ObjectBase
    {
        public RunObject()
        { }

        public RunObject(Guid id)
            : base(id)
        {
        }

        protected RunObject(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        public static int RunImageIndex
		{
			get
			{
				// -1 means not loaded yet; if the lookup itself returns -1, the resource is looked
				// up again on every read.
				if (runImageIndex == -1)
					runImageIndex = getImageIndex("run.png");
				return runImageIndex;
			}
		}

        public override int ImageIndex
        {
            get { return RunObject.RunImageIndex; }
        }

        public static string RunObjectType
        {
            get { return "Run"; }
        }

        public override string ObjectType
        {
            get { return RunObject.RunObjectType; }
        }
        #region Static Methods

        private static int getImageIndex(string imageName)
        {
			// Passes RunObject's type along with the full resource name, built from the fixed
			// images prefix plus the file name.
			return ResourceUtils.GetImageFromResource(typeof(RunObject), "Galrilin.Phoenix.Core.Images." + imageName);
        }

        #endregion

        #region PlatformObject Overrides

        /// <summary>
        /// Supplies the default name from the common object resources under the run object key.
        /// </summary>
        protected override ResourceString GetInitialObjectName()
        {
            return ResourceStringHelper.GetObjectsCommonResourceString("run.object.initial.name");
        }

        #endregion

        [NonSerialized]
        static int runImageIndex = -1;
    }

    #endregion
}
