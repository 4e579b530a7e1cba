/*
 * Picks a RecyclerView layout per settings item: header models map to view type 1 and the header
 * layout, button models to 2 and the button layout.
 */
using Android.Graphics.Drawables;
using Android.Views;
using BusinessNameGenerator.Model;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;

namespace BusinessNameGenerator.Droid.Common
{
    public class SettingTemplateSelector : IMvxTemplateSelector
    {
        /// <summary>
        /// Layout returned for any view type other than 1 or 2.
        /// </summary>
        public int ItemTemplateId
        {
            get;
            set;
        }

        public int GetItemViewType(object item)
        {
            if (item is SettingHeaderModel)
            {
                return 1;
            }
            else if (item is SettingButtonModel)
            {
                return 2;
            }

            // Any other item gets -1, which GetItemLayoutId answers with ItemTemplateId.
            return -1;
        }

        public int GetItemLayoutId(int viewType)
        {
            if (viewType == 1)
            {
                return Resource.Layout.settings_header_view;
            }
            else if (viewType == 2)
            {
                return Resource.Layout.settings_button_view;
            }

            return ItemTemplateId;
        }
    }
}
