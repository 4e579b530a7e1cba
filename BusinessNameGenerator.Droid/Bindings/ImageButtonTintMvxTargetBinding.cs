/*
 * One-way MvvmCross target binding that tints an ImageButton's image with the bound Color, wrapped
 * in a single-colour ColorStateList so every view state shows the same tint.
 */
using Android.Content.Res;
using Android.Graphics;
using Android.Widget;
using AndroidX.Core.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;

namespace BusinessNameGenerator.Droid.Bindings
{
    public class ImageButtonTintMvxTargetBinding : MvxTargetBinding<ImageButton, Color>
    {
        public ImageButtonTintMvxTargetBinding(ImageButton target) : base(target)
        {
        }

        public override MvxBindingMode DefaultMode => MvxBindingMode.OneWay;

        protected override void SetValue(Color color)
        {
            ImageViewCompat.SetImageTintList(Target, ColorStateList.ValueOf(color));
        }
    }
}
