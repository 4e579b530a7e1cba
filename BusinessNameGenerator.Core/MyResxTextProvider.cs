/*
 * A resx-backed text provider whose culture can be set at construction and changed later by
 * publishing a LanguageChangedMessage through the messenger.
 */
using MvvmCross;
using MvvmCross.Plugin.Messenger;
using MvvmCross.Plugin.ResxLocalization;
using System.Globalization;
using System.Resources;

namespace BusinessNameGenerator.Core
{
    public class MyResxTextProvider : MvxResxTextProvider
    {
        private readonly MvxSubscriptionToken _token;
        private readonly IMvxMessenger _messenger;

        public MyResxTextProvider(ResourceManager resourceManager, string cultureInfoString) : base(resourceManager)
        {
            // A null or empty name keeps the base provider's default culture.
            if (!string.IsNullOrEmpty(cultureInfoString))
            {
                CurrentLanguage = new CultureInfo(cultureInfoString);
            }

            _messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();

            if (_messenger != null)
            {
                // The token is held in a field because the messenger drops a subscription once its
                // token is collected.
                _token = _messenger.Subscribe<LanguageChangedMessage>(obj => { CurrentLanguage = new CultureInfo(obj.LangId); });
            }
        }
    }
}
