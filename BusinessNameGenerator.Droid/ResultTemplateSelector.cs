/*
 * Maps list items to row layouts for the results list. ResultModel items use template_result and
 * ResultAdModel items use template_native_ad.
 */
using BusinessNameGenerator.Model;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;

namespace BusinessNameGenerator.Droid
{
    public class ResultTemplateSelector : IMvxTemplateSelector
    {
        public int ItemTemplateId { get; set; }

        /// <summary>
        /// Any other item, including null, gets view type -1.
        /// </summary>
        public int GetItemViewType(object item)
        {
            switch (item)
            {
                case ResultModel _:
                    return 1;

                case ResultAdModel _:
                    return 2;

                default:
                    return -1;
            }
        }

        public int GetItemLayoutId(int viewType)
        {
            if (viewType == 1)
            {
                return Resource.Layout.template_result;
            }

            if (viewType == 2)
            {
                return Resource.Layout.template_native_ad;
            }

            // Every view type other than 1 or 2, such as the -1 above, falls back to the
            // configured ItemTemplateId.
            return ItemTemplateId;
        }
    }
}
