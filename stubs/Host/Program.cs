// Starts the app as Android would and prints what the screen shows. The app's data folder is
// BNG_DATA_DIR, else ./appdata.
using BusinessNameGenerator.Droid;
using BusinessNameGenerator.Host;

AndroidHost.Start<MainApplication>();
Console.WriteLine(AndroidHost.DescribeScreen());
