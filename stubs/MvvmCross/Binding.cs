// Replacement for MvvmCross's target-binding base classes (no binding engine runs here).
namespace MvvmCross.Binding
{
    public enum MvxBindingMode
    {
        Default,
        TwoWay,
        OneWay,
        OneTime,
        OneWayToSource
    }
}

namespace MvvmCross.Binding.Bindings.Target
{
    public interface IMvxTargetBinding : IDisposable
    {
        MvvmCross.Binding.MvxBindingMode DefaultMode { get; }
        void SetValue(object value);
    }

    /// <summary>
    /// The target bindings a setup registers by view type and binding name.
    /// </summary>
    public interface IMvxTargetBindingFactoryRegistry
    {
        void RegisterCustomBindingFactory<TView>(string name, Func<TView, IMvxTargetBinding> factory) where TView : class;
    }

    public abstract class MvxTargetBinding<TTarget, TValue> : IMvxTargetBinding where TTarget : class
    {
        protected MvxTargetBinding(TTarget target)
        {
            Target = target;
        }

        protected TTarget Target { get; }

        public virtual MvvmCross.Binding.MvxBindingMode DefaultMode => MvvmCross.Binding.MvxBindingMode.OneWay;

        public void SetValue(object value) => SetValue((TValue)value);

        protected abstract void SetValue(TValue value);

        public void Dispose() => Dispose(true);

        protected virtual void Dispose(bool isDisposing) { }
    }
}

namespace MvvmCross.Binding.BindingContext
{
    /// <summary>
    /// This context holds no bindings, so disposing it does nothing. The MvvmCross context clears
    /// its bindings.
    /// </summary>
    public class MvxTaskBasedBindingContext : IDisposable
    {
        public void Dispose() { }
    }
}
