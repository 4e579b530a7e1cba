/*
 * Messenger payload carrying one ResultModel and its sender to subscribers of this message type.
 */
using BusinessNameGenerator.Core.Models;
using MvvmCross.Plugin.Messenger;

namespace BusinessNameGenerator.Core
{
    public class FavoriteMessage : MvxMessage
    {
        public ResultModel ResultModel { get; set; }

        public FavoriteMessage(object sender, ResultModel resultModel)
            : base(sender)
        {
            ResultModel = resultModel;
        }
    }
}
