/*
 * Pager adapter whose pages are fragments registered in order through AddFragment, each with a
 * title returned for its page; only the visible fragment is moved to the resumed state.
 */
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Widget;
using AndroidX.Fragment.App;
using Google.Android.Material.TextField;
using Java.Lang;
using Java.Lang.Reflect;
using Java.Util;
using libSelvenix;
using System;
using System.Collections.Generic;

namespace Mandarina_POS.cs_Adaptadores
{
    public class adaptadorViewPagerCobros : FragmentStatePagerAdapter
    {
        /// <summary>
        /// Kept in step with _fragmentTitles by AddFragment, the only method that adds to either
        /// list, so one index names one page.
        /// </summary>
        private readonly List<AndroidX.Fragment.App.Fragment> _fragments = new List<AndroidX.Fragment.App.Fragment>();
        private readonly List<string> _fragmentTitles = new List<string>();


        public adaptadorViewPagerCobros(FragmentActivity fragmentActivity) : base(fragmentActivity.SupportFragmentManager, BEHAVIOR_RESUME_ONLY_CURRENT_FRAGMENT)
        {
            
        }

        public void AddFragment(AndroidX.Fragment.App.Fragment fragment, string title)
        {
            _fragments.Add(fragment);
            _fragmentTitles.Add(title);
        }

        public override AndroidX.Fragment.App.Fragment GetItem(int position)
        { 
            return _fragments[position]; 
        }

        /// <summary>
        /// Read from the list on every call, so the page count equals the number of AddFragment
        /// calls made so far.
        /// </summary>
        public override int Count => _fragments.Count;

        public override Java.Lang.ICharSequence GetPageTitleFormatted(int position)
        {
            return new Java.Lang.String(_fragmentTitles[position]);
        }

    }
}
