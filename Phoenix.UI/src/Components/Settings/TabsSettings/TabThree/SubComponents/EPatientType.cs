/*
 * Patient category: newborn, child or adult, implicitly numbered 0 to 2.
 */
namespace Phoenix.UI.Components.Settings.TabsSettings.TabThree.SubComponents
{
    public enum EPatientType
    {
        E_TYPE_NEW_BORN,
        E_TYPE_CHILD,
        E_TYPE_ADULT
    }
}
