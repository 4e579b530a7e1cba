/*
 * Messenger payload carrying a culture name; the text provider subscribes and switches its current
 * culture to it.
 */
using MvvmCross.Plugin.Messenger;

namespace BusinessNameGenerator.Core
{
    public class LanguageChangedMessage : MvxMessage
    {
        public string LangId { get; set; }

        public LanguageChangedMessage(object sender, string langId)
            : base(sender)
        {
            LangId = langId;
        }
    }
}
