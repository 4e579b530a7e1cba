// Replacement for MvvmCross's recycler view: it holds its items, template selector and item click
// command (no binding engine lays out rows here).
using System.Collections;
using System.Windows.Input;
using Android.Content;
using Android.Util;

namespace MvvmCross.DroidX.RecyclerView.ItemTemplates
{
    public interface IMvxTemplateSelector
    {
        int ItemTemplateId { get; set; }
        int GetItemViewType(object forItemObject);
        int GetItemLayoutId(int fromViewType);
    }
}

namespace MvvmCross.DroidX.RecyclerView
{
    /// <summary>
    /// Setting ItemsSource only stores it here, while MvvmCross passes it to the adapter.
    /// </summary>
    public class MvxRecyclerView : AndroidX.RecyclerView.Widget.RecyclerView
    {
        public MvxRecyclerView(Context context) : base(context)
        {
        }

        public MvxRecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public IEnumerable ItemsSource { get; set; }
        public ItemTemplates.IMvxTemplateSelector ItemTemplateSelector { get; set; }
        public ICommand ItemClick { get; set; }
    }
}

namespace MvvmCross.Plugin.Color.Platforms.Android
{
    public static class MvxColorExtensions
    {
        public static global::Android.Graphics.Color ToNativeColor(this System.Drawing.Color color) =>
            new global::Android.Graphics.Color(color.R, color.G, color.B, color.A);
    }
}
