// Stand-in for Play Core in-app updates (no Play Store here): the update check succeeds and reports no update available,
// unless a test plays a device without store services.
using Android.App;
using Android.Content;

namespace Xamarin.Google.Android.Play.Core.AppUpdate
{
    public static class UpdateAvailability
    {
        public const int Unknown = 0;
        public const int UpdateNotAvailable = 1;
        public const int UpdateAvailable = 2;
        public const int DeveloperTriggeredUpdateInProgress = 3;
    }

    public static class AppUpdateType
    {
        public const int Flexible = 0;
        public const int Immediate = 1;
    }

    public interface IAppUpdateManager
    {
        Tasks.Task AppUpdateInfo { get; }

        bool StartUpdateFlowForResult(AppUpdateInfo appUpdateInfo, int appUpdateType, Activity activity, int requestCode);
    }

    public class AppUpdateInfo : Java.Lang.Object
    {
        internal AppUpdateInfo()
        {
        }

        public int UpdateAvailability() => AppUpdate.UpdateAvailability.UpdateNotAvailable;

        public bool IsUpdateTypeAllowed(int appUpdateType) => false;
    }

    public static class AppUpdateManagerFactory
    {
        /// <summary>
        /// Set by a test: the device has no store services, so creating the manager throws.
        /// </summary>
        public static bool StoreServicesUnavailable { get; set; }

        public static IAppUpdateManager Create(Context context) => StoreServicesUnavailable ? throw new InvalidOperationException("Store services unavailable.") : new AppUpdateManager();

        private sealed class AppUpdateManager : Java.Lang.Object, IAppUpdateManager
        {
            public Tasks.Task AppUpdateInfo => new(new AppUpdateInfo());

            public bool StartUpdateFlowForResult(AppUpdateInfo appUpdateInfo, int appUpdateType, Activity activity, int requestCode) => false;
        }
    }
}

namespace Xamarin.Google.Android.Play.Core.Tasks
{
    public interface IOnSuccessListener
    {
        void OnSuccess(Java.Lang.Object result);
    }

    public interface IOnFailureListener
    {
        void OnFailure(Java.Lang.Exception exception);
    }

    /// <summary>
    /// An already successful task: a success listener is called as it is added.
    /// </summary>
    public class Task : Java.Lang.Object
    {
        private readonly Java.Lang.Object _result;

        internal Task(Java.Lang.Object result)
        {
            _result = result;
        }

        public Task AddOnSuccessListener(IOnSuccessListener listener)
        {
            listener.OnSuccess(_result);
            return this;
        }

        public Task AddOnFailureListener(IOnFailureListener listener) => this;
    }
}
