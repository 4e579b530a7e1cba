/*
 * Pushes a float from the view model into a Material Slider's Value.
 */
using Android.Runtime;
using Google.Android.Material.Slider;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;

namespace BusinessNameGenerator.Droid.Bindings
{
    public class SliderValueTargetBinding : MvxTargetBinding<Slider, float>
    {
        public SliderValueTargetBinding(Slider target)
                : base(target)
        {

        }

        /// <summary>
        /// Slider moves do not flow back to the source.
        /// </summary>
        public override MvxBindingMode DefaultMode => MvxBindingMode.OneWay;

        protected override void SetValue(float value)
        {
            Target.Value = value;
        }
    }
}
