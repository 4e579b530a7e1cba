/*
 * Starts the MvvmCross Android application with Setup and App, then, after base startup finishes,
 * registers the current-activity tracker, initializes the Audience Network SDK and builds one
 * shared instance of each ad manager.
 */
using MvvmCross.Platforms.Android.Views;
using BusinessNameGenerator.Core;
using Android.Runtime;
using Android.App;
using Android.Content;
using Xamarin.Facebook.Ads;
using BusinessNameGenerator.Droid.Common;
using System;

namespace BusinessNameGenerator.Droid
{
    [Application]
    public class MainApplication : MvxAndroidApplication<Setup, App>
    {
        /// <summary>
        /// Only OnCreate assigns these, so they are null before it runs.
        /// </summary>
        public static AppOpenAdManager AppOpenAdManager { get; private set; }
        public static InterstitialAdManager InterstitialAdManager { get; private set; }
        public static NativeAdManager NativeAdManager { get; private set; }

        public MainApplication()
        {
        }

        /// <summary>
        /// Used when the runtime wraps an existing Java instance through its JNI handle.
        /// </summary>
        public MainApplication(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();
            Plugin.CurrentActivity.CrossCurrentActivity.Current.Init(this);
            AudienceNetworkAds.Initialize(this);

            // Created after the setup, since they resolve the logger factory.
            AppOpenAdManager = new AppOpenAdManager(this);
            InterstitialAdManager = new InterstitialAdManager(this);
            NativeAdManager = new NativeAdManager(this);
        }
    }
}
