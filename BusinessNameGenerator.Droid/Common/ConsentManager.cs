/*
 * Runs the Google User Messaging Platform consent flow for an activity and records the outcome in
 * SettingsService. RequestConsentInfoUpdate asks for current consent information unless consent
 * was already recorded; on success a status of 2 or 3 loads the consent form, which is shown as
 * soon as it loads. When the form is dismissed without error, the status decides the npa value
 * later sent with ad requests, and IsConsentGranted is set so RequestConsentInfoUpdate returns
 * early from then on. Failures are only logged.
 */
using Android.App;
using BusinessNameGenerator.Model;
using Xamarin.Google.UserMesssagingPlatform;
using Microsoft.Extensions.Logging;
using MvvmCross;

namespace BusinessNameGenerator.Droid.Common
{
    /// <summary>
    /// One object is every listener, so each asynchronous step of the flow calls back into this
    /// instance.
    /// </summary>
    public class ConsentManager : Java.Lang.Object, IConsentInformationOnConsentInfoUpdateSuccessListener, IConsentInformationOnConsentInfoUpdateFailureListener, UserMessagingPlatform.IOnConsentFormLoadSuccessListener, UserMessagingPlatform.IOnConsentFormLoadFailureListener, IConsentFormOnConsentFormDismissedListener
    {
        private const string TAG = "ConsentManager";
        private readonly ILogger _logger;
        private readonly Activity _context;

        public ConsentManager(Activity context)
        {
            var loggerFactory = Mvx.IoCProvider.Resolve<ILoggerFactory>();
            _logger = loggerFactory.CreateLogger(GetType().Name);
            _context = context;
        }

        public void RequestConsentInfoUpdate()
        {
            _logger.LogTrace("ConsentManager.RequestConsentInfoUpdate");

            if (SettingsService.IsConsentGranted)
            {
                return;
            }

            // Users are not tagged as under the age of consent.
            var parameters = new ConsentRequestParameters.Builder().SetTagForUnderAgeOfConsent(false).Build();

            UserMessagingPlatform.GetConsentInformation(_context).RequestConsentInfoUpdate(_context, parameters, this, this);
        }


        public void OnConsentFormLoadSuccess(IConsentForm form)
        {
            _logger.LogInformation("ConsentManager.OnConsentFormLoadSuccess");
            // This instance receives the dismissal, which records the outcome.
            form.Show(_context, this);
        }

        public void OnConsentInfoUpdateSuccess()
        {
            _logger.LogInformation("ConsentManager.OnConsentInfoUpdateSuccess");

            // Any other status loads no form and leaves IsConsentGranted unset, so the next
            // RequestConsentInfoUpdate asks again.
            switch (UserMessagingPlatform.GetConsentInformation(_context).ConsentStatus)
            {
                case 2:
                    UserMessagingPlatform.LoadConsentForm(_context, this, this);
                    break;
                case 3:
                    UserMessagingPlatform.LoadConsentForm(_context, this, this);
                    break;
            }
        }

        public void OnConsentInfoUpdateFailure(FormError error)
        {
            var ex = new Exception($"ConsentManager.OnConsentInfoUpdateFailure: {error.Message}");
            _logger.LogError(ex, "");
        }

        public void OnConsentFormLoadFailure(FormError error)
        {
            var ex = new Exception($"ConsentManager.OnConsentFormLoadFailure: {error.Message}");
            _logger.LogError(ex, "");
        }

        public void OnConsentFormDismissed(FormError error)
        {
            // An error on dismissal returns before anything is stored, so consent is requested
            // again on the next call.
            if (error != null)
            {
                var ex = new Exception($"ConsentManager.OnConsentFormDismissed: {error.Message}");
                _logger.LogError(ex, "");
                return;
            }

            switch (UserMessagingPlatform.GetConsentInformation(_context).ConsentStatus)
            {
                case 3:
                    // "0" is the value GetAdRequest treats as consent; only an obtained consent
                    // gives it, a status still "required" does not.
                    SettingsService.Npa = "0";
                    break;
                case 2:
                default:
                    // Status 2 and any other status store "1", which GetAdRequest treats as no
                    // consent.
                    SettingsService.Npa = "1";
                    break;
            }

            // Set whatever the status was, once the form closed without error.
            SettingsService.IsConsentGranted = true;
        }
    }
}
