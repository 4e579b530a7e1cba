/*
 * Holds methods whose bodies only touch members of Android widgets, MvvmCross types and console
 * APIs, so that those members stay referenced in compiled code. Each event handler reads and
 * writes the same property or event that a data binding would use, such as Button.Text,
 * CheckBox.Checked or SeekBar.Progress. Together with the Preserve attribute, this keeps those
 * members in a linked build, where MvvmCross reaches them only by reflection. The methods share no
 * state and need no call order.
 */
using Android.App;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.IoC;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Json;
using MvvmCross.ViewModels;
using MvvmCross.Views;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Input;

namespace BusinessNameGenerator.Droid
{
    /// <summary>
    /// Preserve with AllMembers keeps every Include overload from being removed, so the references
    /// inside them survive.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class LinkerPleaseInclude
    {
        public void Include(Button button)
        {
            // The interpolated string reads the Text getter and the assignment writes the setter,
            // so both accessors and the Click event stay referenced.
            button.Click += (s, e) => {
                button.Text = $"{button.Text}";
            };
        }

        public void Include(CheckBox checkBox)
        {
            checkBox.CheckedChange += (sender, args) => {
                // Reading and writing Checked keeps both accessors plus the CheckedChange event
                // that two-way bindings on a check box attach to.
                checkBox.Checked = !checkBox.Checked;
            };
        }

        public void Include(Switch @switch)
        {
            @switch.CheckedChange += (sender, args) => {
                @switch.Checked = !@switch.Checked;
            };
        }

        public void Include(View view)
        {
            view.Click += (s, e) => {
                view.ContentDescription = $"{view.ContentDescription}";
            };

            view.LongClick += (s, e) => {
                view.ContentDescription = $"{view.ContentDescription}";
            };
        }

        public void Include(TextView text)
        {
            text.AfterTextChanged += (sender, args) => {
                text.Text = $"{text.Text}";
            };
            // Hint is touched outside the handler, so its accessors are referenced even if the
            // event is never raised.
            text.Hint = $"{text.Hint}";
        }

        public void Include(CheckedTextView text)
        {
            text.AfterTextChanged += (sender, args) => {
                text.Text = $"{text.Text}";
            };
            text.Hint = $"{text.Hint}";
        }

        public void Include(CompoundButton cb)
        {
            cb.CheckedChange += (sender, args) => {
                cb.Checked = !cb.Checked;
            };
        }

        public void Include(SeekBar sb)
        {
            sb.ProgressChanged += (sender, args) => {
                // Referencing Progress both ways next to ProgressChanged keeps all three members.
                sb.Progress = (sb.Progress + 1);
            };
        }

        public void Include(RadioGroup radioGroup)
        {
            radioGroup.CheckedChange += (sender, args) => {
                radioGroup.Check(args.CheckedId);
            };
        }

        public void Include(RadioButton radioButton)
        {
            radioButton.CheckedChange += (sender, args) => {
                radioButton.Checked = args.IsChecked;
            };
        }

        public void Include(RatingBar ratingBar)
        {
            ratingBar.RatingBarChange += (sender, args) => {
                ratingBar.Rating = 0 + ratingBar.Rating;
            };
        }

        public void Include(Activity act)
        {
            act.Title = $"{act.Title}";
        }

        public void Include(INotifyCollectionChanged changed)
        {
            changed.CollectionChanged += (s, e) => {
                // The string is built only so that every property of the collection change
                // arguments is read.
                var testString = $"{e.Action}{e.NewItems}{e.NewStartingIndex}{e.OldItems}{e.OldStartingIndex}";
            };
        }

        public void Include(ICommand command)
        {
            command.CanExecuteChanged += (s, e) => {
                // Touching CanExecute, Execute and CanExecuteChanged keeps the whole ICommand
                // surface that command bindings call.
                if (command.CanExecute(null))
                    command.Execute(null);
            };
        }

        public void Include(MvxPropertyInjector injector)
        {
            // Only the constructor call matters here, because assigning to the parameter leaves
            // the caller's reference unchanged.
            injector = new MvxPropertyInjector();
        }

        public void Include(INotifyPropertyChanged changed)
        {
            changed.PropertyChanged += (sender, e) => {
                var s = e.PropertyName;
            };
        }

        public void Include(MvxTaskBasedBindingContext context)
        {
            context.Dispose();
            // Both the instance Dispose and the parameterless constructor are referenced here.
            new MvxTaskBasedBindingContext().Dispose();
        }

        public void Include(MvxNavigationService service, IMvxViewModelLoader loader, IMvxViewDispatcher viewDispatcher)
        {
            // Constructing the navigation service references its constructor and the global IoC
            // provider.
            service = new MvxNavigationService(null, viewDispatcher, MvvmCross.Mvx.IoCProvider);
        }


        public void Include(ConsoleColor color)
        {
            Console.Write("");
            Console.WriteLine("");

            // Reading ForegroundColor and setting it to several values keeps the Console color
            // accessors next to Write and WriteLine.
            color = Console.ForegroundColor;
            Console.ForegroundColor = ConsoleColor.Red;
            Console.ForegroundColor = ConsoleColor.Yellow;
            Console.ForegroundColor = ConsoleColor.Magenta;
            Console.ForegroundColor = ConsoleColor.White;
            Console.ForegroundColor = ConsoleColor.Gray;
            Console.ForegroundColor = ConsoleColor.DarkGray;
        }

        public void Include(MvvmCross.Plugin.Json.Plugin plugin)
        {
            // Calling Load references the Json plugin's entry point.
            plugin.Load();
        }
    }
}
