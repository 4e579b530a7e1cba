/*
 * Shows a modal loading dialog with a spinner and a message on the current activity, and dismisses
 * it later. Show builds the views on the calling thread, then posts creating and showing the
 * AlertDialog to the UI thread and stores it in the dialog field. Hide posts a dismiss of whatever
 * dialog that field holds. A user cancel of the dialog is passed on to the CancelEvent handler.
 * Exceptions in Show and Hide are caught and their message is sent to the analytics service rather
 * than thrown.
 */
using System;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using BusinessNameGenerator.Core.Services;
using MvvmCross;
using Plugin.CurrentActivity;
using Context = Android.Content.Context;

namespace BusinessNameGenerator.Droid.Services
{
    public class LoaderService : ILoaderService
    {
        private readonly IFirebaseAnalyticsService _analyticsService;
        /// <summary>
        /// Holds the dialog from the latest Show; each Show replaces it, and Hide acts only on that
        /// one.
        /// </summary>
        private Android.App.AlertDialog dialog;

        /// <summary>
        /// Raised with a null sender and empty args when the dialog is cancelled, so in practice
        /// only for dialogs shown with isCancellable set to true.
        /// </summary>
        public EventHandler CancelEvent { get; set; }

        public LoaderService()
        {
            // Resolved from the MvvmCross container at construction, so the analytics service must
            // be registered before this service is created.
            _analyticsService = Mvx.IoCProvider.Resolve<IFirebaseAnalyticsService>();
        }

        public void Show(string text, bool isCancellable = false)
        {
            try
            {
                var context = CrossCurrentActivity.Current.Activity;
                var textPadding = 30;

                // Horizontal row: the spinner sits on the left and the text to its right, in the
                // order they are added below.
                var layout = new LinearLayout(context) { Orientation = Orientation.Horizontal };
                layout.SetPadding(textPadding, textPadding, textPadding, textPadding);
                layout.SetGravity(GravityFlags.Left);
                layout.SetBackgroundColor(Android.Graphics.Color.White);

                var lParams = new LinearLayout.LayoutParams(
                                                LinearLayout.LayoutParams.WrapContent,
                                                LinearLayout.LayoutParams.WrapContent)
                {
                    Gravity = GravityFlags.Center
                };
                // The same params object also goes to the progress bar; a new one is made before
                // the text view, so the text view gets its own.
                layout.LayoutParameters = lParams;

                var progressBar = new ProgressBar(context) { Indeterminate = true };
                progressBar.SetPadding(textPadding, textPadding, textPadding, textPadding);
                progressBar.LayoutParameters = lParams;

                // Android 10 and later take a BlendModeColorFilter, older versions the PorterDuff
                // overload; both tint the spinner with the primary color.
                if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.Q)
                {
                    progressBar.IndeterminateDrawable.SetColorFilter(new Android.Graphics.BlendModeColorFilter(new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.colorPrimary)), Android.Graphics.BlendMode.SrcAtop));
                }
                else
                {
                    progressBar.IndeterminateDrawable.SetColorFilter(new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.colorPrimary)),
                                                                 Android.Graphics.PorterDuff.Mode.SrcAtop);
                }

                lParams = new LinearLayout.LayoutParams(
                                                LinearLayout.LayoutParams.WrapContent,
                                                LinearLayout.LayoutParams.WrapContent)
                {
                    Gravity = GravityFlags.Center
                };

                var textView = new TextView(context) { Text = text };
                textView.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.accent)));
                textView.TextSize = 15f;
                textView.LayoutParameters = lParams;

                layout.AddView(progressBar);
                layout.AddView(textView);

                // The method returns before this runs, so the dialog field is only set once the UI
                // thread handles it.
                context.RunOnUiThread(() =>
                {
                    var dialogBuilder = new Android.App.AlertDialog.Builder(context);
                    dialogBuilder.SetCancelable(isCancellable);
                    dialogBuilder.SetView(layout);
                    dialog = dialogBuilder.Create();
                    dialog.Show();
                    dialog.CancelEvent += Dialog_CancelEvent;
                    if (dialog.Window != null)
                    {
                        // Copies the window's current attributes and changes only width and
                        // height, so the dialog wraps the row instead of using the default dialog
                        // width.
                        var param = new Android.Views.WindowManagerLayoutParams();
                        param.CopyFrom(dialog.Window.Attributes);
                        param.Width = ViewGroup.LayoutParams.WrapContent;
                        param.Height = ViewGroup.LayoutParams.WrapContent;
                        dialog.Window.Attributes = param;
                    }
                });
            }
            catch (Exception ex)
            {
                // Only the message is logged; the caller gets no exception and no dialog.
                _analyticsService.LogError(ex.Message);
            }
        }

        public void Hide()
        {
            try
            {
                // IsShowing is checked on the UI thread, after any Show posted before, so a Show
                // whose callback had not run yet is dismissed too.
                var activity = CrossCurrentActivity.Current.Activity;
                activity.RunOnUiThread(() =>
                                       {
                                           // The null check covers Hide before any Show, and
                                           // IsShowing skips a dialog that was already dismissed
                                           // or cancelled.
                                           if (dialog != null && dialog.IsShowing)
                                           {
                                               dialog.Dismiss();
                                           }
                                       });
            }
            catch (Exception ex)
            {
                _analyticsService.LogError(ex.Message);
            }
        }

        private void Dialog_CancelEvent(object sender, EventArgs e)
        {
            try
            {
                // Any exception raised here, including one from a handler, is discarded without
                // logging.
                CancelEvent.Invoke(null, EventArgs.Empty);
            }
            catch
            {

            }
        }
    }
}
