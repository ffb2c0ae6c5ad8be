/*
 * Declares the registry and coordinator for showing objects as MDI windows of a settable MainForm.
 * MDI factories, non-MDI object control factories, menu-creation handlers and toolbar-creation
 * handlers are registered per Type. Each has an Unregister counterpart taking the same pair of
 * arguments. GetMenusForObject and GetToolbarsForObject are the per-object lookups that pair with
 * those handler registries. Display, hide and query calls work on single objects or on
 * collections, and three events share ObjectDisplayEventArgs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.UI
{
    public interface IMdiObjectDisplayManager
    {
        Form MainForm { get; set; }

        /// <summary>
        /// Keyed by Type, so one factory can be registered for several types through repeated
        /// calls; despite its name, the displayControl parameter is a factory.
        /// </summary>
        void RegisterMdiDisplayFactory(IMdiDisplayControlFactory displayControl, Type type);
        void UnregisterMdiDisplayFactory(IMdiDisplayControlFactory displayControl, Type type);

        /// <summary>
        /// A separate per-Type registry for non-MDI object control factories.
        /// </summary>
        void RegisterObjectDisplayControl(IObjectDisplayControlFactory controlFactory, Type objectType);
        void UnregisterObjectDisplayControl(IObjectDisplayControlFactory controlFactory, Type objectType);
        
        /// <summary>
        /// Registers an event handler that receives CreateObjectMdiMenusEventArgs rather than a
        /// finished menu.
        /// </summary>
        void RegisterMenuEventHandlerForMdiObjectDisplay(Type type, EventHandler<CreateObjectMdiMenusEventArgs> createMenuEvent);
        void UnregisterMenuEventHandlerForMdiObjectDisplay(Type type, EventHandler<CreateObjectMdiMenusEventArgs> createMenuEvent);
        IList<IMenu> GetMenusForObject(Object obj);

        void RegisterToolbarEventHandlerForMdiObjectDisplay(Type type, EventHandler<CreateObjectMdiToolbarsEventArgs> createToolbarsEvent);
        void UnregisterToolbarEventHandlerForMdiObjectDisplay(Type type, EventHandler<CreateObjectMdiToolbarsEventArgs> createToolbarsEvent);
        IList<IToolbar> GetToolbarsForObject(Object obj);

        /// <summary>
        /// Displaying, displayed and hiding share ObjectDisplayEventArgs; no event is declared for
        /// after an object is hidden.
        /// </summary>
        event EventHandler<ObjectDisplayEventArgs> ObjectDisplaying;
        event EventHandler<ObjectDisplayEventArgs> ObjectDisplayed;
        event EventHandler<ObjectDisplayEventArgs> ObjectHiding;

        Object[] GetDisplayedObjects();
        /// <summary>
        /// Takes any Object, whereas SelectObject and the non-MDI lookups require IObject.
        /// </summary>
        void DisplayObjectMdi(Object obj);
        void DisplayObjectMdi(Object obj, ResourceString caption);
        bool IsObjectDisplayed(Object obj);
        /// <summary>
        /// Collection counterparts of IsObjectDisplayed and HideObject, taking
        /// ICollection&lt;Object&gt;.
        /// </summary>
        bool IsAnyObjectDisplayed(ICollection<Object> objs);
        void HideObject(Object obj);
        void HideObjects(ICollection<Object> objs);

        /// <summary>
        /// Factory lookups come in pairs, one form taking an object and one taking a Type.
        /// </summary>
        IMdiDisplayControlFactory GetMdiControlFactoryForObject(Object objectToDisplay);
        IMdiDisplayControlFactory GetMdiControlFactoryForType(Type objectType);

        /// <summary>
        /// Returns a ready control instance, not a factory like the two lookups above.
        /// </summary>
        IMdiObjectDisplayControl GetMdiControlToDisplayObject(Object objectToDisplay);

        IObjectDisplayControlFactory GetObjectControlFactoryForObject(IObject objectToDisplay);
        IObjectDisplayControlFactory GetObjectControlFactoryForType(Type objectType);

        INewObjectDisplayControl GetObjectControlToDisplayObject(IObject objectToDisplay);

        /// <summary>
        /// Mapping controls are handed out per Type and given back with
        /// ReleaseMappingDisplayControl; their registry stores a factory per Type, not a control.
        /// </summary>
        IExecutableParameterDisplayControl GetMappingDisplayObject(Type objectType);
        void ReleaseMappingDisplayControl(IExecutableParameterDisplayControl displayControl);
        void RegisterMappingDisplayObject(Type objectType, IExecutableParameterDisplayControlFactory displayControl);
        void UnregisterMappingDisplayObject(Type objectType, IExecutableParameterDisplayControlFactory displayControl);

        bool CanDisplayMdi(Object objectToDisplay);
        void SelectObject(IObject obj);
        Form GetDisplayForm(Object displayObject);
        bool IsActiveMdiObject(object obj);
        IMenu CreateWindowManagementMenu();
        /// <summary>
        /// Declared as a suspend/resume pair for rebuilding the windows menu.
        /// </summary>
        void SuspendRebuildingWindowsMenu();
        void ResumeRebuildingWindowsMenu();
    }
}
