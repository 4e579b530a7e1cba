/*
 * Messenger signal with no payload beyond its sender.
 */
using MvvmCross.Plugin.Messenger;

namespace BusinessNameGenerator.Core
{
    public class ReloadFavoriteMessage : MvxMessage
    {
        public ReloadFavoriteMessage(object sender)
            : base(sender)
        {
        }
    }
}
