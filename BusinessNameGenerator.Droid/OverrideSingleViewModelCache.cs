/*
 * Keeps one view model in memory across activity recreation and matches it by a random key stored
 * in the Bundle. Cache stores the model with a new GUID and writes that GUID into the bundle.
 * GetAndClear always empties the slot, then returns the model only if the bundle carries the same
 * key. Only one entry exists at a time, so a later Cache replaces an earlier one.
 */
using Android.OS;
using MvvmCross;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.ViewModels;
using System;

namespace BusinessNameGenerator.Droid
{
    [MvvmCross.Preserve(AllMembers = true)]
    public class OverrideSingleViewModelCache : IMvxSingleViewModelCache
    {
        private const string BundleCacheKey = "__mvxVMCacheKey";
        private string _currentCacheKey;
        private IMvxViewModel _viewModel;

        public void Cache(IMvxViewModel toCache, Bundle bundle)
        {
            // For a null model nothing is stored and the bundle is left untouched, so an earlier
            // entry survives.
            if (toCache is null)
            {
                return;
            }

            _currentCacheKey = Guid.NewGuid().ToString();
            _viewModel = toCache;

            bundle.PutString(BundleCacheKey, _currentCacheKey);
        }

        public IMvxViewModel GetAndClear(Bundle bundle)
        {
            var cachedViewModel = _viewModel;
            // The slot is emptied before the key check, so a missing or mismatched bundle also
            // discards the cached model.
            _viewModel = null;

            // A null bundle yields a null key, which falls through to return null.
            var bundleKey = bundle?.GetString(BundleCacheKey, null);
            if (bundleKey is not null && bundleKey == _currentCacheKey && cachedViewModel is not null)
            {
                return cachedViewModel;
            }

            return null;
        }
    }
}
