/*
 * Preview treatment types; NONE is zero, so an unset value reads as NONE.
 */
namespace Phoenix.Core;

public enum PreviewTreatmentType
{
    // Undefined
    NONE,
    TRAILER,


}
