// Stand-in for the dialogs plug-in (no screen here): showing a loader prints one line.
namespace Acr.UserDialogs
{
    public enum MaskType
    {
        None,
        Clear,
        Black,
        Gradient
    }

    public interface IProgressDialog : IDisposable
    {
        string Title { get; set; }
        bool IsShowing { get; }
        void Show();
        void Hide();
    }

    public interface IUserDialogs
    {
        IProgressDialog Loading(string title = null, Action onCancel = null, string cancelText = null, bool show = true, MaskType? maskType = null);
        void ShowLoading(string title = null, MaskType? maskType = null);
        void HideLoading();
    }

    public class UserDialogs : IUserDialogs
    {
        public static IUserDialogs Instance { get; set; } = new UserDialogs();

        private class Loader : IProgressDialog
        {
            public string Title { get; set; }
            public bool IsShowing { get; private set; }

            public void Show()
            {
                IsShowing = true;
                Console.WriteLine($"[loader] {Title}");
            }

            public void Hide() => IsShowing = false;

            public void Dispose() => Hide();
        }

        private readonly Loader _loader = new Loader();

        /// <summary>
        /// This stub ignores onCancel, cancelText and maskType, which the plug-in uses for a cancel
        /// button and a screen mask.
        /// </summary>
        public IProgressDialog Loading(string title = null, Action onCancel = null, string cancelText = null, bool show = true, MaskType? maskType = null)
        {
            var loader = new Loader { Title = title };
            if (show)
            {
                loader.Show();
            }
            return loader;
        }

        public void ShowLoading(string title = null, MaskType? maskType = null)
        {
            _loader.Title = title;
            _loader.Show();
        }

        public void HideLoading() => _loader.Hide();
    }
}
