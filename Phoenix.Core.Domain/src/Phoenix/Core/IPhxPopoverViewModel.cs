/*
 * Popover view model with a type and a settable dismiss-request flag.
 */
namespace Phoenix.Core
{
    public interface IPhxPopoverViewModel
    {
        bool DismissPopoverRequested { get; set; }

        PhxPopoverType PopoverType { get; }
    }
}
