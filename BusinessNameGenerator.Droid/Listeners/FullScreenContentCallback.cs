/*
 * Handles the full-screen lifecycle of an interstitial ad shown by InterstitialAdManager and then
 * resumes the caller's flow through the command it was given. Dismissal clears the manager's
 * static ad reference and showing flag, then executes the command. A failure to show logs the
 * error and also executes the command, so the flow goes on either way. Showing sets the showing
 * flag and stores the current UTC time in SettingsService.LastInterstitialDisplayDate. The command
 * is never executed when the ad first appears, only once it is gone or could not be shown.
 */
using Android.Gms.Ads;
using BusinessNameGenerator.Droid.Common;
using BusinessNameGenerator.Model;
using MvvmCross;
using MvvmCross.Commands;
using Microsoft.Extensions.Logging;
using System;

namespace BusinessNameGenerator.Droid.Listeners
{
    public class FullScreenContentCallback : Android.Gms.Ads.FullScreenContentCallback
    {
        private const string TAG = "FullScreenContentCallback";

        private readonly ILogger _logger;
        /// <summary>
        /// The continuation to run after the ad closes or fails to show; it is supplied by the
        /// screen that requested the ad.
        /// </summary>
        private readonly IMvxCommand _command;

        public FullScreenContentCallback(IMvxCommand command)
        {
            var loggerFactory = Mvx.IoCProvider.Resolve<ILoggerFactory>();
            _logger = loggerFactory.CreateLogger(GetType().Name);
            _command = command;
        }

        public override void OnAdDismissedFullScreenContent()
        {
            base.OnAdDismissedFullScreenContent();
            _logger.LogInformation(TAG + $".{nameof(OnAdDismissedFullScreenContent)}");
            // The static state is reset before the command runs, so any code the command triggers
            // sees no ad held and none showing.
            InterstitialAdManager.InterstitialAd = null;
            InterstitialAdManager.IsShowingAd = false;
            _command.Execute();
        }

        public override void OnAdFailedToShowFullScreenContent(AdError adError)
        {
            base.OnAdFailedToShowFullScreenContent(adError);
            var exception = new Exception(TAG + $".{nameof(OnAdFailedToShowFullScreenContent)}: " + adError.Message);
            // The error text travels in the exception message, and the log template itself is
            // empty.
            _logger.LogError(exception, "");
            _command.Execute();
        }

        public override void OnAdShowedFullScreenContent()
        {
            base.OnAdShowedFullScreenContent();
            _logger.LogInformation(TAG + $".{nameof(OnAdShowedFullScreenContent)}");
            // Set together with the display time below, which is recorded only when an ad is
            // actually shown.
            InterstitialAdManager.IsShowingAd = true;
            //  Save last time when ad was displayed
            SettingsService.LastInterstitialDisplayDate = DateTime.UtcNow;
        }
    }
}
