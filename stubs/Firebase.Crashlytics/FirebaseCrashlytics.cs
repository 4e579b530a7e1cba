// Stand-in for Firebase Crashlytics (no crash reporting here): log lines and recorded exceptions are dropped.
namespace Firebase.Crashlytics
{
    public class FirebaseCrashlytics : Java.Lang.Object
    {
        private FirebaseCrashlytics()
        {
        }

        public static FirebaseCrashlytics Instance { get; } = new();

        public void Log(string message)
        {
        }

        public void RecordException(Java.Lang.Throwable throwable)
        {
        }
    }
}
