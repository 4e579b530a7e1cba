/*
 * One-way MvvmCross target binding that sets a MaterialCardView's card background colour from the
 * bound Color.
 */
using Android.Graphics;
using AndroidX.CardView.Widget;
using Google.Android.Material.Card;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;

namespace BusinessNameGenerator.Droid.Bindings
{
    public class MaterialCardViewBackgroundColorMvxTargetBinding : MvxTargetBinding<MaterialCardView, Color>
    {
        public MaterialCardViewBackgroundColorMvxTargetBinding(MaterialCardView target) : base(target)
        {
        }

        public override MvxBindingMode DefaultMode => MvxBindingMode.OneWay;

        protected override void SetValue(Color color)
        {
            // The cast turns the Color into its packed int form, which SetCardBackgroundColor
            // takes.
            Target.SetCardBackgroundColor((int)color);
        }
    }
}
