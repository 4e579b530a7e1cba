using Android.OS;
using Android.Views.InputMethods;
using BusinessNameGenerator.Core.ViewModels;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Views;

namespace BusinessNameGenerator.Droid.Views
{
    /// <summary>
    /// Base of every activity: the toolbar title, translations, and the view model's close and
    /// hide-keyboard requests.
    /// </summary>
    public class BaseActivity<TViewModel> : MvxActivity<TViewModel> where TViewModel : BaseViewModel
    {
        public string TAG => GetType().Name;

        protected override void OnCreate(Bundle? bundle)
        {
            // The day or night theme, before any layout is set.
            AndroidHelper.SetTheme(this);
            base.OnCreate(bundle);
            ViewModel.CloseViewEvent += CloseViewEvent_Handler;
            ViewModel.HideKeyboardEvent += HideKeyboardEvent_Handler;
        }

        protected override void OnDestroy()
        {
            ViewModel.CloseViewEvent -= CloseViewEvent_Handler;
            ViewModel.HideKeyboardEvent -= HideKeyboardEvent_Handler;
            base.OnDestroy();
        }

        /// <summary>
        /// The title shows in the toolbar; with showBackButton it also gets the back arrow.
        /// </summary>
        public void SetToolbar(string title, bool showBackButton = false)
        {
            Title = title;
            SupportActionBar?.SetDisplayHomeAsUpEnabled(showBackButton);
        }

        public string GetTranslation(BusinessNameGenerator.Model.LanguageKey key)
        {
            return ViewModel.GetTranslation(key);
        }

        protected void OptimizeRecyclerView(MvxRecyclerView recyclerView)
        {
            recyclerView.HasFixedSize = true;
            recyclerView.SetItemViewCacheSize(20);
        }

        private void CloseViewEvent_Handler(object? sender, EventArgs e)
        {
            RunOnUiThread(Finish);
        }

        private void HideKeyboardEvent_Handler(object? sender, EventArgs e)
        {
            RunOnUiThread(() => ((InputMethodManager)GetSystemService(InputMethodService)).HideSoftInputFromWindow(Window.DecorView.WindowToken, 0));
        }
    }
}
