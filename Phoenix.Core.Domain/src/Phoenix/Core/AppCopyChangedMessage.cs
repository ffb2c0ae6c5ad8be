/*
 * Carries a set id and key id through the MvvmCross messenger, tagged with its sender.
 */
using Cirrious.MvvmCross.Plugins.Messenger;

namespace Phoenix.Core
{
    public class AppCopyChangedMessage : MvxMessage
    {
        public string SetId { get; set; }
        public string KeyId { get; set; }

        public AppCopyChangedMessage(object sender) : base(sender)
        {
        }
    }
}
