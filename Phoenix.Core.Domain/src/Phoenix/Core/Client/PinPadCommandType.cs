/*
 * PIN pad commands: input, backspace, clear and action.
 */
namespace Phoenix.Core.Client;

public enum PinPadCommandType { INPUT, BACKSPACE, CLEAR, ACTION }
