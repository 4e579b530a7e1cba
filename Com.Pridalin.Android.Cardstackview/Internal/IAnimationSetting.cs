using Android.Runtime;
using System;

namespace Com.Pridalin.Android.Cardstackview.Internal
{
    /// <summary />
    [Register ("com/pridalin/android/cardstackview/internal/AnimationSetting", "", "Com.Pridalin.Android.Cardstackview.Internal.IAnimationSettingInvoker")]
    public interface IAnimationSetting : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
    {
        /// <summary>Gets the value of the Direction property.</summary>
        /// <returns>The direction.</returns>
        Direction Direction {
            // The handler is looked up by name on IAnimationSettingInvoker in the CardStackView
            // assembly, so renaming either breaks the binding. The signature must match the Java
            // getter exactly.
            [Register ("getDirection", "()Lcom/pridalin/android/cardstackview/Direction;", "GetGetDirectionHandler:Com.Pridalin.Android.Cardstackview.Internal.IAnimationSettingInvoker, CardStackView")]
            get;
        }

        /// <summary>Gets the value of the Duration property.</summary>
        /// <returns>The duration.</returns>
        int Duration {
            // "()I" marks a no-argument getter returning a Java int.
            [Register ("getDuration", "()I", "GetGetDurationHandler:Com.Pridalin.Android.Cardstackview.Internal.IAnimationSettingInvoker, CardStackView")]
            get;
        }

        /// <summary>Gets the value of the Interpolator property.</summary>
        /// <returns>The interpolator.</returns>
        global::Android.Views.Animations.IInterpolator Interpolator {
            // The easing curve applied across the duration.
            [Register ("getInterpolator", "()Landroid/view/animation/Interpolator;", "GetGetInterpolatorHandler:Com.Pridalin.Android.Cardstackview.Internal.IAnimationSettingInvoker, CardStackView")]
            get;
        }

    }
}
