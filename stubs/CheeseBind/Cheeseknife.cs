// Working replacement for CheeseBind: Bind sets each [BindView(id)] field to the view with that id in the target's view tree.
using System.Reflection;
using Android.App;
using Android.Views;
using AndroidX.Fragment.App;

namespace CheeseBind
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class BindViewAttribute : Attribute
    {
        public BindViewAttribute(int value)
        {
            Value = value;
        }

        public int Value { get; }
    }

    public static class Cheeseknife
    {
        /// <summary>
        /// Binds from the content of an activity, a fragment's view or a view itself.
        /// </summary>
        public static void Bind(object target) => Bind(target, target switch
        {
            Activity activity => activity.Window.DecorView,
            Fragment fragment => fragment.View,
            View view => view,
            _ => throw new ArgumentException($"Cheeseknife: cannot find views for a {target?.GetType().Name}")
        });

        /// <summary>
        /// Binds the target's [BindView] fields (its own and its base classes') from the given view tree.
        /// A missing view or a view of another type is an error.
        /// </summary>
        public static void Bind(object target, View view)
        {
            for (var type = target.GetType(); type != null && type != typeof(object); type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.GetCustomAttribute<BindViewAttribute>() is not { } bind)
                    {
                        continue;
                    }

                    var found = view?.FindViewById(bind.Value)
                        ?? throw new InvalidOperationException($"Cheeseknife: no view with id {bind.Value} for {type.Name}.{field.Name}");
                    if (!field.FieldType.IsInstanceOfType(found))
                    {
                        throw new InvalidCastException($"Cheeseknife: view {bind.Value} is a {found.GetType().Name}, {type.Name}.{field.Name} needs a {field.FieldType.Name}");
                    }

                    field.SetValue(target, found);
                }
            }
        }
    }
}
