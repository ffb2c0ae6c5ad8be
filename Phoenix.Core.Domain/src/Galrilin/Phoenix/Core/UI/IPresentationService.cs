/*
 * Declares the application-wide UI service, an IService. Other code calls it for the main form,
 * plugin-scoped menus and toolbars, toolbox and control-panel windows, image lists, object display
 * and selection, message and job dialogs, context menus, form styling, cursors, and per-Type
 * registries of display controls. Menus and toolbars are created by string id, registered against
 * an IPlugin, and later unregistered by that id and plugin. An IMdiObjectDisplayManager is exposed
 * separately through MdiDisplayManager. Message dialogs come in overload ladders that add one
 * argument at a time, both with and without an owner Form.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using Galrilin.Phoenix.Core.Authentication.Constants;
using Galrilin.Phoenix.Core.Eventing;
using Galrilin.Phoenix.Core.Exceptions;
using Galrilin.Phoenix.Core.Jobs;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Objects.Common.Html;
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Plotting;
using Galrilin.Phoenix.Core.Plugins;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Workflow;

namespace Galrilin.Phoenix.Core.UI
{
    public interface IPresentationService : IService
    {
        Form GetMainForm();
        Form GetTopMainForm();
        /// <summary>
        /// The status setter and its double-click event share the Jms prefix; the event is a plain
        /// EventHandler, so handlers get no status data.
        /// </summary>
        void SetJmsStatusMessage(string message);
        event EventHandler JmsStatusDoubleClicked;

        void RegisterPlugin(IPlugin plugin);
        void UnregisterPlugin(IPlugin plugin);

        /// <summary>
        /// These providers are keyed by both Type and a string key and typed as object, so callers
        /// must know the expected provider type; unregistering takes the same three values.
        /// </summary>
        void RegisterAdditionalInfoProvider(Type type, string key, object provider);
        void UnregisterAdditionalInfoProvider(Type type, string key, object provider);
        
        /// <summary>
        /// Display-panel providers are keyed by Type only, with no string key.
        /// </summary>
        void RegisterAdditionalObjectDisplayPanelsProvider(Type type, object provider);
        void UnregisterAdditionalObjectDisplayPanelsProvider(Type type, object provider);

        #region Toolbox Management
        /// <summary>
        /// The four overloads differ only in the trailing imageIndex and initialVisibility. Each
        /// one takes a Guid id, the owning IPlugin, the Control to host, a caption, a
        /// ToolboxWindowLocation, a group name and an order index.
        /// </summary>
        IToolboxWindow CreateToolboxWindow(Guid id, IPlugin plugin, Control panel, ResourceString caption, ToolboxWindowLocation windowLocation, string groupName, int orderIndex);
        IToolboxWindow CreateToolboxWindow(Guid id, IPlugin plugin, Control panel, ResourceString caption, ToolboxWindowLocation windowLocation, string groupName, int orderIndex, int imageIndex);
        IToolboxWindow CreateToolboxWindow(Guid id, IPlugin plugin, Control panel, ResourceString caption, ToolboxWindowLocation windowLocation, string groupName, int orderIndex, bool initialVisibility);
        IToolboxWindow CreateToolboxWindow(Guid id, IPlugin plugin, Control panel, ResourceString caption, ToolboxWindowLocation windowLocation, string groupName, int orderIndex, int imageIndex, bool initialVisibility);
        #endregion

        #region Control Panel Management
        /// <summary>
        /// Returns an IControlPanelWindow, whose own CreateControlPanel then makes the individual
        /// panels.
        /// </summary>
        IControlPanelWindow CreateControlPanelWindow();
        void CreatePropertiesWindow(IPlugin plugin);
        #endregion

        #region Menu Management
        /// <summary>
        /// Menus are created by string id and registered per IPlugin; UnregisterMenu identifies the
        /// menu by that id string, not by the IMenu instance.
        /// </summary>
        IMenu CreateMenu(String id);
        void RegisterMenu(IMenu menu, IPlugin plugin);
        void UnregisterMenu(String menuId, IPlugin plugin);
        /// <summary>
        /// Takes two menus and returns an IMenu, the same shape as IMenu.Merge.
        /// </summary>
        IMenu MergeMenus(IMenu menu1, IMenu menu2);
        #endregion

        #region Toolbar Management
        /// <summary>
        /// Toolbars follow the menu pattern of creating by id, registering against a plugin, and
        /// unregistering by id and plugin; GetToolbarControl gives the Windows Forms Control for a
        /// toolbar.
        /// </summary>
        IToolbar CreateToolbar(String id);
        Control GetToolbarControl(IToolbar toolbar);
        void RegisterToolbar(IToolbar toolbar, IPlugin plugin);
        void UnregisterToolbar(String toolbarId, IPlugin plugin);
        #endregion

        #region Image Management
        /// <summary>
        /// Returns an int, and GetIcon and GetGlobalImageList also work with int image indices.
        /// </summary>
        int RegisterImage(Image image);
        int GetImageIndexForFileExtension(string extension);        
        #endregion

        #region Object Display Management
        /// <summary>
        /// Each overload adds one argument: first a caption, then an IObject subObject.
        /// </summary>
        void DisplayObject(IObject obj);
        void DisplayObject(IObject obj, ResourceString caption);
        void DisplayObject(IObject obj, ResourceString caption, IObject subObject);
        void ResetObjectDisplayForm(IObject obj);
        #endregion

        #region Object Selector Management
        /// <summary>
        /// These overloads vary the class filter (one Type or a Type array), exclusion (by Type
        /// array or by TypeExclusionDeterminatorCallback), whether creating a new object is
        /// allowed, an initial name, and a caption. Every overload takes an owner Form.
        /// </summary>
        IObjectSelectorResult DisplayObjectSelector(Type classType, IObject referenceObject, Form owner);
        IObjectSelectorResult DisplayObjectSelector(Type classType, IObject referenceObject, bool allowCreateNew, Form owner);
        IObjectSelectorResult DisplayObjectSelector(Type classType, IObject referenceObject, Type[] excludedTypes, Form owner);
        IObjectSelectorResult DisplayObjectSelector(Type classType, IObject referenceObject, TypeExclusionDeterminatorCallback exclusionCallback, Form owner);
        IObjectSelectorResult DisplayObjectSelector(Type classType, IObject referenceObject, Type[] excludedTypes, bool allowCreateNew, Form owner);
        IObjectSelectorResult DisplayObjectSelector(Type classType, IObject referenceObject, Type[] excludedTypes, bool allowCreateNew, string newInitialName, Form owner);
        IObjectSelectorResult DisplayObjectSelector(Type[] classTypes, IObject referenceObject, Form owner);
        IObjectSelectorResult DisplayObjectSelector(Type[] classTypes, IObject referenceObject, bool allowCreateNew, Form owner);
        IObjectSelectorResult DisplayObjectSelector(Type[] classTypes, IObject referenceObject, Type[] excludedTypes, Form owner);
        IObjectSelectorResult DisplayObjectSelector(Type[] classTypes, IObject referenceObject, TypeExclusionDeterminatorCallback exclusionCallback, Form owner);
        IObjectSelectorResult DisplayObjectSelector(Type[] classTypes, IObject referenceObject, Type[] excludedTypes, bool allowCreateNew, Form owner);
        IObjectSelectorResult DisplayObjectSelector(Type[] classTypes, IObject referenceObject, Type[] excludedTypes, bool allowCreateNew, string newInitialName, Form owner);
        IObjectSelectorResult DisplayObjectSelector(Type[] classTypes, IObject referenceObject, Type[] excludedTypes, bool allowCreateNew, string newInitialName, Form owner, ResourceString caption);
        /// <summary>
        /// Only this overload combines excludedTypes with exclusionCallback and adds
        /// allowSelectLocked; it accepts a single classType only.
        /// </summary>
        IObjectSelectorResult DisplayObjectSelector(Type classType, IObject referenceObject, Type[] excludedTypes, TypeExclusionDeterminatorCallback exclusionCallback, bool allowCreateNew, bool allowSelectLocked, string newInitialName, Form owner);
        #endregion

        #region Message Dialog Management
        /// <summary>
        /// The first six overloads have no owner Form and the next six put one in front. Each step
        /// adds one MessageBox argument in this order: caption, buttons, icon, default button,
        /// options.
        /// </summary>
        DialogResult DisplayMessage(ResourceString message);
        DialogResult DisplayMessage(ResourceString message, ResourceString caption);
        DialogResult DisplayMessage(ResourceString message, ResourceString caption, MessageBoxButtons buttons);
        DialogResult DisplayMessage(ResourceString message, ResourceString caption, MessageBoxButtons buttons, MessageBoxIcon icon);
        DialogResult DisplayMessage(ResourceString message, ResourceString caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton);
        DialogResult DisplayMessage(ResourceString message, ResourceString caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, MessageBoxOptions options);

        DialogResult DisplayMessage(Form owner, ResourceString message);
        DialogResult DisplayMessage(Form owner, ResourceString message, ResourceString caption);
        DialogResult DisplayMessage(Form owner, ResourceString message, ResourceString caption, MessageBoxButtons buttons);
        DialogResult DisplayMessage(Form owner, ResourceString message, ResourceString caption, MessageBoxButtons buttons, MessageBoxIcon icon);
        DialogResult DisplayMessage(Form owner, ResourceString message, ResourceString caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton);
        DialogResult DisplayMessage(Form owner, ResourceString message, ResourceString caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, MessageBoxOptions options);

        /// <summary>
        /// This pair takes plain strings rather than ResourceString, a sequence of ModalButton
        /// choices, a default button, and an optional Bitmap icon that defaults to null; the async
        /// form returns Task&lt;ModalResult&gt;, the other returns ModalResult directly.
        /// </summary>
        Task<ModalResult> DisplayAuthMessageAsync(Form owner, string title, string body, System.Collections.Generic.IEnumerable<ModalButton> buttons, ModalButton defaultButton, Bitmap icon = null);
        ModalResult DisplayAuthMessage(Form owner, string title, string body, System.Collections.Generic.IEnumerable<ModalButton> buttons, ModalButton defaultButton, Bitmap icon = null);
        #endregion

        #region Disply exception message
        void DisplayException(ResourceString message, Exception ex);
        #endregion

        /// <summary>
        /// Takes an Action&lt;CancellationToken&gt;, a cancel flag, and a visible flag that
        /// defaults to true, and returns a DialogResult.
        /// </summary>
        DialogResult BackgroundWorkerForm(Form owner, string body, Action<CancellationToken> action, bool canCanceled, bool visible = true);

        /// <summary>
        /// SendEmailNotification takes only an Exception; SendEmail takes a recipient string, a
        /// subject, a body and a sequence of file names.
        /// </summary>
        void SendEmailNotification(Exception ex);
        void SendEmail(string email, string subject, string body, System.Collections.Generic.IEnumerable<string> files);

        /// <summary>
        /// Array forms of DisplayMessage, offered with and without a caption and an owner Form.
        /// </summary>
        DialogResult DisplayMessages(ResourceString[] messages);
        DialogResult DisplayMessages(ResourceString[] messages, ResourceString caption);
        DialogResult DisplayMessages(Form owner, ResourceString[] messages, ResourceString caption);
        DialogResult DisplayMessages(Form owner, ResourceString[] messages);

        #region visual style methods
        ImageList GetGlobalImageList();
        Icon GetIcon(int imageIndex);
        #endregion

        #region demo methods
        /// <summary>
        /// A read-write flag with no matching change event.
        /// </summary>
        bool DemoMode { get; set; }
        #endregion

        #region context menu methods
        /// <summary>
        /// Context menus are attached under a name; DetachContextMenuFromControl needs only the
        /// control, while ShowContextMenu takes the control, that name and x, y coordinates.
        /// </summary>
        void AttachContextMenuToControl(IMenu menu, Control control, String contextMenuName);
        void DetachContextMenuFromControl(Control control);
        void RecreateContextMenu(Control control, IMenu menu, String contextMenuName);
        void ShowContextMenu(Control control, String contextMenuName, int x, int y);
        #endregion

        #region method for applying formstyles
        /// <summary>
        /// Form derives from Control, so a Form argument binds to the Form overload by overload
        /// resolution.
        /// </summary>
        void ApplyFormStyles(Form form);
        void ApplyFormStyles(Control control);
        #endregion

        GradientColor BackgroundColor { get; set; }
        GradientColor PanelBarColor { get; set; }
        GradientColor ControlPanelHeaderColor { get; set; }


        /// <summary>
        /// Registration here takes an IObjectDisplayControl instance per Type, unlike the
        /// factory-based registry on IMdiObjectDisplayManager.
        /// </summary>
        void RegisterObjectDisplayControl(IObjectDisplayControl displayControl, Type objectType);
        void UnregisterObjectDisplayControl(IObjectDisplayControl displayControl, Type objectType);
        Control GetControlToDisplayObject(IObject objectToDisplay);
        /// <summary>
        /// Adds a getBaseControlOnly switch to the single-argument lookup.
        /// </summary>
        Control GetControlToDisplayObject(IObject objectToDisplay, bool getBaseControlOnly);
        Control GetControlForObjectProperties(IObject objectToDisplay);
        Control GetControlForResultProperties(IObject objectToDisplay);

        /// <summary>
        /// Separate per-Type registries for object-properties and result-properties controls,
        /// matching GetControlForObjectProperties and GetControlForResultProperties.
        /// </summary>
        void RegisterObjectPropertiesDisplayControl(IObjectDisplayControl displayControl, Type objectType);
        void UnregisterObjectPropertiesDisplayControl(IObjectDisplayControl displayControl, Type objectType);
        void RegisterResultPropertiesDisplayControl(IObjectDisplayControl displayControl, Type objectType);
        void UnregisterResultPropertiesDisplayControl(IObjectDisplayControl displayControl, Type objectType);

        IHtmlDisplayControl CreateHtmlDisplayControl();
        /// <summary>
        /// Panels are registered per executable Type, and GetExecutableControlPanels returns an
        /// array, so one type can yield several panels.
        /// </summary>
        void RegisterExecutableControlPanel(Control control, Type executableType);
        void UnregisterExecutableControlPanel(Control control, Type executableType);
        Control[] GetExecutableControlPanels(Type executableType);
        /// <summary>
        /// SuspendCursor and ResumeCursor are declared as a pair, as are SetMainWindowWaitCursor
        /// and SetMainWindowDefaultCursor below.
        /// </summary>
        void SuspendCursor();
        void ResumeCursor();

        void SetMainWindowWaitCursor();
        void SetMainWindowDefaultCursor();

        /// <summary>
        /// Declared as a hide/show pair for toolbox windows.
        /// </summary>
        void HideAllToolboxWindows();
        void ShowHiddenToolboxWindows();
        void RecreateMainForm();
        void UnloadMainForm();

        /// <summary>
        /// if this flag raised, operations like "ApplyFormStyles" or "SetMainWindowWaitCursor" or "SetMainWindowDefaultCursor" or
        /// any other operations using main form would be ignored by service
        /// </summary>
        bool ConsoleMode { get; set; }

        /// <summary>
        /// if this flag raised, the "GridSelectionResult::Remote Submission" available in GridSelectionResult dialog window
        /// </summary>
        bool RemoteSubmitEnabled { set; }

        /// <summary>
        /// A plain EventHandler, so handlers receive no extra data.
        /// </summary>
        event EventHandler CommonFormsInitializing;

        /// <summary>
        /// A read-write ExecutableSelectionMode value kept on the service.
        /// </summary>
        ExecutableSelectionMode LastSelectionMode { get; set; }

        void RebuildMenus();

        /// <summary>
        /// Takes only the IToolbarButton, with no menu argument.
        /// </summary>
        void AttachMenuToToolbarButton(IToolbarButton toolbarButton);
        /// <summary>
        /// Main window controls are identified by a Guid. Unregistering needs only that id, while
        /// registering also supplies sort index, image index, control and caption.
        /// </summary>
        void RegisterMainWindowControl(Guid id, int sortIndex, int imageIndex, Control control, ResourceString displayCaption);
        void UnregisterMainWindowControl(Guid id);
        /// <summary>
        /// Read-only; callers get the manager but cannot replace it.
        /// </summary>
        IMdiObjectDisplayManager MdiDisplayManager { get; }
        /// <summary>
        /// Settable by callers as well as readable.
        /// </summary>
        bool MainformIsClosing { get; set; }
        /// <summary>
        /// Viewers are obtained per IExecutable.
        /// </summary>
        ILogProgressViewer GetLogProgressViewer(IExecutable executable);
        /// <summary>
        /// Returns a JobSubmitInfo rather than a DialogResult.
        /// </summary>
        JobSubmitInfo DisplayJobSubmitConfirmation(IExecutable executable, Form owner);
        void DisplayNlmeJobStatus();
        void HideNlmeJobStatus();
        /// <summary>
        /// Takes a title, a file filter, an ImageExportParameters object and an int DPI setting,
        /// and returns a DialogResult.
        /// </summary>
        DialogResult DisplayImageSaveAsDialog(string title, string filter, ImageExportParameters parameters, int resolutionConfigDPI);
        /// <summary>
        /// Three workflow dialogs, each taking only the IWorkflow.
        /// </summary>
        void DisplayLockOrUnlockDialog(IWorkflow workflow);
        void DisplayWorkflowLockDialog(IWorkflow workflow);
        void DisplayWorkflowUnlockDialog(IWorkflow workflow);

        #region Save-Load Object Settings
        /// <summary>
        /// Loading returns nothing, saving returns a FileNamePair, and importing takes no object
        /// and returns a FileObjectSettingsPair.
        /// </summary>
        void DisplayLoadObjectSettingsDialog(IObject obj);
        FileNamePair DisplaySaveObjectSettingsDialog(IObject obj);

        FileObjectSettingsPair DisplayImportObjectSettingsDialog();
        #endregion
    }
}
