/*
 * Holder of a settable PlayerViewModel and an MvvmCross reset command.
 */
using MvvmCross.Commands;

namespace Phoenix.Core.Client.Carousels;

public interface IPlayerViewModelOwner
{
    PlayerViewModel PlayerViewModel { get; set; }

    MvxCommand ResetCommand { get; }
}
