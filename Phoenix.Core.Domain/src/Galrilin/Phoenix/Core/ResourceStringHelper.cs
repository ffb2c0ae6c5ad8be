/*
 * Builds ResourceString values for messages in one of several Messages resources, one per area of
 * the core library. Every accessor has two overloads: one takes only a message name, the other
 * also takes format parameters. Both pass typeof(ResourceStringHelper), a fixed base name and the
 * message name to the ResourceString constructor. No lookup or check happens here, so an unknown
 * or empty message name goes through this class unnoticed.
 */
using Galrilin.Phoenix.Core.Types;
namespace Galrilin.Phoenix.Core
{
	/// <summary>
	/// All members are static or constant, so an instance would carry no state.
	/// </summary>
	internal sealed class ResourceStringHelper
	{
		/// <summary>
		/// Each base name is the namespace of an area followed by Messages.
		/// </summary>
		private const string chartingMessagesResourceName = "Galrilin.Phoenix.Core.Charting.Messages";
		private const string dataMessagesResourceName = "Galrilin.Phoenix.Core.Data.Messages";
		private const string diagrammingMessagesResourceName = "Galrilin.Phoenix.Core.Diagramming.Messages";
		private const string executableMessagesResourceName = "Galrilin.Phoenix.Core.Objects.Executable.Messages";
		private const string expressionMessagesResourceName = "Galrilin.Phoenix.Core.Data.Expressions.Messages";
		private const string gridMessagesResourceName = "Galrilin.Phoenix.Core.Grids.Messages";
		private const string jobConfigurationResourceName = "Galrilin.Phoenix.Core.Jobs.Configuration.Messages";
		private const string mappingsMessagesResourceName = "Galrilin.Phoenix.Core.Data.Mapping.Messages";
		private const string notificationsMessagesResourceName = "Galrilin.Phoenix.Core.Eventing.Notifications.Messages";
		private const string objectsMessagesResourceName = "Galrilin.Phoenix.Core.Objects.Messages";
		private const string objectsCommonMessagesResourceName = "Galrilin.Phoenix.Core.Objects.Common.Messages";
		private const string objectsAuditingMessagesResourceName = "Galrilin.Phoenix.Core.Objects.Auditing.Messages";
		private const string pluginsMessagesResourceName = "Galrilin.Phoenix.Core.Plugins.Messages";
		private const string plottingMessagesResourceName = "Galrilin.Phoenix.Core.Plotting.Messages";
		private const string printingMessagesResourceName = "Galrilin.Phoenix.Core.Printing.Messages";
		private const string scriptingMessagesResourceName = "Galrilin.Phoenix.Core.Scripting.Messages";
		private const string servicesMessagesResourceName = "Galrilin.Phoenix.Core.Services.Messages";
		private const string transformationMessagesResourceName = "Galrilin.Phoenix.Core.Data.Transformation.Messages";
		private const string translatorsResourceName = "Galrilin.Phoenix.Core.Objects.Translators.Messages";
		private const string typesMessagesResourceName = "Galrilin.Phoenix.Core.Types.Messages";
		private const string uiMessagesResourceName = "Galrilin.Phoenix.Core.UI.Messages";
		private const string utilsMessagesResourceName = "Galrilin.Phoenix.Core.Utils.Messages";
		private const string win32MessagesResourceName = "Galrilin.Phoenix.Core.Win32.Messages";
		/// <summary>
		/// workflowDecision and workflow hold the same base name, so both refer to the Workflow
		/// messages.
		/// </summary>
		private const string workflowDecisionMessagesResourceName = "Galrilin.Phoenix.Core.Workflow.Messages";
		private const string workflowMessagesResourceName = "Galrilin.Phoenix.Core.Workflow.Messages";
		/// <summary>
		/// The message name is passed on as given; null or empty names are not checked here.
		/// </summary>
		public static ResourceString GetChartingResourceString(string messageName)
		{
			return new ResourceString(typeof(ResourceStringHelper), "Galrilin.Phoenix.Core.Charting.Messages", messageName);
		}
		/// <summary>
		/// The params array is handed on as received. A call with only a name binds to the overload
		/// above, not to this one with an empty array.
		/// </summary>
		public static ResourceString GetChartingResourceString(string messageName, params object[] parameters)
		{
			return new ResourceString(typeof(ResourceStringHelper), "Galrilin.Phoenix.Core.Charting.Messages", messageName, parameters);
		}
		/// <summary>
		/// Covers the data layer as a whole. Mapping, expression and transformation messages use
		/// their own base names under Data, so they must be requested through their own accessors.
		/// </summary>
		public static ResourceString GetDataResourceString(string messageName)
		{
			return new ResourceString(typeof(ResourceStringHelper), "Galrilin.Phoenix.Core.Data.Messages", messageName);
		}
		public static ResourceString GetDataResourceString(string messageName, params object[] parameters)
		{
			return new ResourceString(typeof(ResourceStringHelper), "Galrilin.Phoenix.Core.Data.Messages", messageName, parameters);
		}
		public static ResourceString GetDiagrammingResourceString(string messageName)
		{
			return new ResourceString(typeof(ResourceStringHelper), "Galrilin.Phoenix.Core.Diagramming.Messages", messageName);
		}
		public static ResourceString GetDiagrammingResourceString(string messageName, params object[] parameters)
		{
			return new ResourceString(typeof(ResourceStringHelper), "Galrilin.Phoenix.Core.Diagramming.Messages", messageName, parameters);
		}
		/// <summary>
		/// This base name sits under Objects, so executable messages are kept apart from the
		/// general Objects resource that GetObjectsResourceString uses.
		/// </summary>
		public static ResourceString GetExecutableResourceString(string messageName)
		{
			return new ResourceString(typeof(ResourceStringHelper), "Galrilin.Phoenix.Core.Objects.Executable.Messages", messageName);
		}
		public static ResourceString GetExecutableResourceString(string messageName, params object[] parameters)
		{
			return new ResourceString(typeof(ResourceStringHelper), "Galrilin.Phoenix.Core.Objects.Executable.Messages", messageName, parameters);
		}
		/// <summary>
		/// The method name is singular while the base name uses Grids; callers give only the
		/// message name, so the difference stays inside this class.
		/// </summary>
		public static ResourceString GetGridResourceString(string messageName)
		{
			return new ResourceString(typeof(ResourceStringHelper), "Galrilin.Phoenix.Core.Grids.Messages", messageName);
		}
		public static ResourceString GetGridResourceString(string messageName, params object[] parameters)
		{
			return new ResourceString(typeof(ResourceStringHelper), "Galrilin.Phoenix.Core.Grids.Messages", messageName, parameters);
		}
		/// <summary>
		/// The method name is plural while the base name uses Mapping, under Data.
		/// </summary>
		public static ResourceString GetMappingsResourceString(string messageName)
		{
			return new ResourceString(typeof(ResourceStringHelper), "Galrilin.Phoenix.Core.Data.Mapping.Messages", messageName);
		}
		public static ResourceString GetMappingsResourceString(string messageName, params object[] parameters)
		{
			return new ResourceString(typeof(ResourceStringHelper), "Galrilin.Phoenix.Core.Data.Mapping.Messages", messageName, parameters);
		}
		/// <summary>
		/// The base name sits under Eventing, although the method name does not mention it.
		/// </summary>
		public static ResourceString GetNotificationsResourceString(string messageName)
		{
			return new ResourceString(typeof(ResourceStringHelper), "Galrilin.Phoenix.Core.Eventing.Notifications.Messages", messageName);
		}
		public static ResourceString GetNotificationsResourceString(string messageName, params object[] parameters)
		{
			return new ResourceString(typeof(ResourceStringHelper), "Galrilin.Phoenix.Core.Eventing.Notifications.Messages", messageName, parameters);
		}
		/// <summary>
		/// Top-level Objects resource. Common, Auditing, Executable and Translators have separate
		/// base names, so a message must be requested through the accessor for the resource that
		/// holds it.
		/// </summary>
		public static ResourceString GetObjectsResourceString(string messageName)
		{
			return new ResourceString(typeof(ResourceStringHelper), "Galrilin.Phoenix.Core.Objects.Messages", messageName);
		}
		public static ResourceString GetObjectsResourceString(string messageName, params object[] parameters)
		{
			return new ResourceString(typeof(ResourceStringHelper), "Galrilin.Phoenix.Core.Objects.Messages", messageName, parameters);
		}
		public static ResourceString GetObjectsCommonResourceString(string messageName)
		{
			return new ResourceString(typeof(ResourceStringHelper), "Galrilin.Phoenix.Core.Objects.Common.Messages", messageName);
		}
		public static ResourceString GetObjectsCommonResourceString(string messageName, params object[] parameters)
		{
			return new ResourceString(typeof(ResourceStringHelper), "Galrilin.Phoenix.Core.Objects.Common.Messages", messageName, parameters);
		}
		public static ResourceString GetObjectsAuditingResourceString(string messageName)
		{
			return new ResourceString(typeof(ResourceStringHelper), "Galrilin.Phoenix.Core.Objects.Auditing.Messages", messageName);
		}
		public static ResourceString GetObjectsAuditingResourceString(string messageName, params object[] parameters)
		{
			return new ResourceString(typeof(ResourceStringHelper), "Galrilin.Phoenix.Core.Objects.Auditing.Messages", messageName, parameters);
		}
		public static ResourceString GetPluginsResourceString(string messageName)
		{
			return new ResourceString(typeof(ResourceStringHelper), "Galrilin.Phoenix.Core.Plugins.Messages", messageName);
		}
		public static ResourceString GetPluginsResourceString(string messageName, params object[] parameters)
		{
			return new ResourceString(typeof(ResourceStringHelper), "Galrilin.Phoenix.Core.Plugins.Messages", messageName, parameters);
		}
		public static ResourceString GetScriptingResourceString(string messageName)
		{
			return new ResourceString(typeof(ResourceStringHelper), "Galrilin.Phoenix.Core.Scripting.Messages", messageName);
		}
		public static ResourceString GetScriptingResourceString(string messageName, params object[] parameters)
		{
			return new ResourceString(typeof(ResourceStringHelper), "Galrilin.Phoenix.Core.Scripting.Messages", messageName, parameters);
		}
		public static ResourceString GetServicesResourceString(string messageName)
		{
			return new ResourceString(typeof(ResourceStringHelper), "Galrilin.Phoenix.Core.Services.Messages", messageName);
		}
		public static ResourceString GetServicesResourceString(string messageName, params object[] parameters)
		{
			return new ResourceString(typeof(ResourceStringHelper), "Galrilin.Phoenix.Core.Services.Messages", messageName, parameters);
		}
		/// <summary>
		/// The method name leaves out Objects, but the base name sits under Objects alongside
		/// Common and Auditing.
		/// </summary>
		public static ResourceString GetTranslatorsResourceString(string messageName)
		{
			return new ResourceString(typeof(ResourceStringHelper), "Galrilin.Phoenix.Core.Objects.Translators.Messages", messageName);
		}
		public static ResourceString GetTranslatorsResourceString(string messageName, params object[] parameters)
		{
			return new ResourceString(typeof(ResourceStringHelper), "Galrilin.Phoenix.Core.Objects.Translators.Messages", messageName, parameters);
		}
		/// <summary>
		/// Base name for the Types namespace, the same namespace this file imports ResourceString
		/// from.
		/// </summary>
		public static ResourceString GetTypesResourceString(string messageName)
		{
			return new ResourceString(typeof(ResourceStringHelper), "Galrilin.Phoenix.Core.Types.Messages", messageName);
		}
		public static ResourceString GetTypesResourceString(string messageName, params object[] parameters)
		{
			return new ResourceString(typeof(ResourceStringHelper), "Galrilin.Phoenix.Core.Types.Messages", messageName, parameters);
		}
		public static ResourceString GetUIResourceString(string messageName)
		{
			return new ResourceString(typeof(ResourceStringHelper), "Galrilin.Phoenix.Core.UI.Messages", messageName);
		}
		public static ResourceString GetUIResourceString(string messageName, params object[] parameters)
		{
			return new ResourceString(typeof(ResourceStringHelper), "Galrilin.Phoenix.Core.UI.Messages", messageName, parameters);
		}
		public static ResourceString GetUtilsResourceString(string messageName)
		{
			return new ResourceString(typeof(ResourceStringHelper), "Galrilin.Phoenix.Core.Utils.Messages", messageName);
		}
		public static ResourceString GetUtilsResourceString(string messageName, params object[] parameters)
		{
			return new ResourceString(typeof(ResourceStringHelper), "Galrilin.Phoenix.Core.Utils.Messages", messageName, parameters);
		}
		/// <summary>
		/// A separate base name under Data, apart from the general Data resource.
		/// </summary>
		public static ResourceString GetTransformationResourceString(string messageName)
		{
			return new ResourceString(typeof(ResourceStringHelper), "Galrilin.Phoenix.Core.Data.Transformation.Messages", messageName);
		}
		public static ResourceString GetTransformationResourceString(string messageName, params object[] parameters)
		{
			return new ResourceString(typeof(ResourceStringHelper), "Galrilin.Phoenix.Core.Data.Transformation.Messages", messageName, parameters);
		}
		/// <summary>
		/// The method name is singular while the base name uses Expressions, under Data.
		/// </summary>
		public static ResourceString GetExpressionResourceString(string messageName)
		{
			return new ResourceString(typeof(ResourceStringHelper), "Galrilin.Phoenix.Core.Data.Expressions.Messages", messageName);
		}
		public static ResourceString GetExpressionResourceString(string messageName, params object[] parameters)
		{
			return new ResourceString(typeof(ResourceStringHelper), "Galrilin.Phoenix.Core.Data.Expressions.Messages", messageName, parameters);
		}
		/// <summary>
		/// The base name sits under Jobs, so job configuration messages are apart from the general
		/// Configuration namespace.
		/// </summary>
		public static ResourceString GetJobConfigurationResourceString(string messageName)
		{
			return new ResourceString(typeof(ResourceStringHelper), "Galrilin.Phoenix.Core.Jobs.Configuration.Messages", messageName);
		}
		public static ResourceString GetJobConfigurationResourceString(string messageName, params object[] parameters)
		{
			return new ResourceString(typeof(ResourceStringHelper), "Galrilin.Phoenix.Core.Jobs.Configuration.Messages", messageName, parameters);
		}
		/// <summary>
		/// PrintResult uses this overload to build the message for its shared printing-unavailable
		/// result.
		/// </summary>
		public static ResourceString GetPrintingResourceString(string messageName)
		{
			return new ResourceString(typeof(ResourceStringHelper), "Galrilin.Phoenix.Core.Printing.Messages", messageName);
		}
		public static ResourceString GetPrintingResourceString(string messageName, params object[] parameters)
		{
			return new ResourceString(typeof(ResourceStringHelper), "Galrilin.Phoenix.Core.Printing.Messages", messageName, parameters);
		}
		public static ResourceString GetWin32ResourceString(string messageName)
		{
			return new ResourceString(typeof(ResourceStringHelper), "Galrilin.Phoenix.Core.Win32.Messages", messageName);
		}
		public static ResourceString GetWin32ResourceString(string messageName, params object[] parameters)
		{
			return new ResourceString(typeof(ResourceStringHelper), "Galrilin.Phoenix.Core.Win32.Messages", messageName, parameters);
		}
		public static ResourceString GetWorkflowResourceString(string messageName)
		{
			return new ResourceString(typeof(ResourceStringHelper), "Galrilin.Phoenix.Core.Workflow.Messages", messageName);
		}
		public static ResourceString GetWorkflowResourceString(string messageName, params object[] parameters)
		{
			return new ResourceString(typeof(ResourceStringHelper), "Galrilin.Phoenix.Core.Workflow.Messages", messageName, parameters);
		}
		/// <summary>
		/// Passes exactly the same arguments as GetWorkflowResourceString, so for a given message
		/// name both accessors build the same resource reference.
		/// </summary>
		public static ResourceString GetWorkflowDecisionResourceString(string messageName)
		{
			return new ResourceString(typeof(ResourceStringHelper), "Galrilin.Phoenix.Core.Workflow.Messages", messageName);
		}
		public static ResourceString GetWorkflowDecisionResourceString(string messageName, params object[] parameters)
		{
			return new ResourceString(typeof(ResourceStringHelper), "Galrilin.Phoenix.Core.Workflow.Messages", messageName, parameters);
		}
		/// <summary>
		/// Plotting has its own base name, apart from Charting.
		/// </summary>
		public static ResourceString GetPlottingResourceString(string messageName)
		{
			return new ResourceString(typeof(ResourceStringHelper), "Galrilin.Phoenix.Core.Plotting.Messages", messageName);
		}
		public static ResourceString GetPlottingResourceString(string messageName, params object[] parameters)
		{
			return new ResourceString(typeof(ResourceStringHelper), "Galrilin.Phoenix.Core.Plotting.Messages", messageName, parameters);
		}
	}
}
