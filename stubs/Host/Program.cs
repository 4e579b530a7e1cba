// Starts the app as Android would and prints what the screen shows. The app's data folder is
// BNG_DATA_DIR, else ./appdata. Each argument is then a user's step on the screen's view model (or,
// as "Tab:Step", on a tab's): "Property=value" sets a property, "Name" runs a command or method,
// "Command(List[i])" runs a command on an item of a list.
using System.Reflection;
using BusinessNameGenerator.Droid;
using BusinessNameGenerator.Host;
using MvvmCross.Commands;
using MvvmCross.Platforms.Android.Views;

AndroidHost.Start<MainApplication>();
Console.WriteLine(AndroidHost.DescribeScreen());
foreach (var step in args)
{
    var tab = step.Contains(':') ? step[..step.IndexOf(':')] : null;
    var action = tab == null ? step : step[(tab.Length + 1)..];
    var view = tab == null ? AndroidHost.Presenter.CurrentActivity : (object)AndroidHost.Presenter.Tabs.First(t => t.GetType().Name.StartsWith(tab));
    var viewModel = ((IMvxAndroidView)view).ViewModelInstance;
    var name = action.Split('=')[0];
    var property = viewModel.GetType().GetProperty(name);
    if (action.Contains('='))
    {
        property.SetValue(viewModel, Convert.ChangeType(action[(name.Length + 1)..], property.PropertyType));
    }
    else if (name.Contains('('))
    {
        // "Command(List[i])" runs the command on the i-th item of the view model's list.
        var list = (System.Collections.IList)viewModel.GetType().GetProperty(name[(name.IndexOf('(') + 1)..name.IndexOf('[')]).GetValue(viewModel);
        var command = (System.Windows.Input.ICommand)viewModel.GetType().GetProperty(name[..name.IndexOf('(')]).GetValue(viewModel);
        command.Execute(list[int.Parse(name[(name.IndexOf('[') + 1)..name.IndexOf(']')])]);
    }
    else if (property?.GetValue(viewModel) is IMvxCommand command)
    {
        await ((command as IMvxAsyncCommand)?.ExecuteAsync() ?? Task.Run(command.Execute));
    }
    else
    {
        await (viewModel.GetType().GetMethod(name, Type.EmptyTypes).Invoke(viewModel, null) as Task ?? Task.CompletedTask);
    }
    AndroidHost.WaitForIdle();
    Console.WriteLine($"[step] {step}");
    Console.WriteLine(AndroidHost.DescribeScreen());
}
