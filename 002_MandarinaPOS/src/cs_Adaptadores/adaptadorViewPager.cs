/*
 * Feeds a ViewPager with fragments and titles registered through AddFragment, and keeps only the
 * current page's fragment in the resumed state.
 */
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Widget;
using AndroidX.Fragment.App;
using Google.Android.Material.TextField;
using Java.Lang;
using Java.Lang.Reflect;
using System;
using System.Collections.Generic;

namespace Mandarina_POS.cs_Adaptadores
{
    public class adaptadorViewPager : FragmentStatePagerAdapter
    {
        /// <summary>
        /// Parallel to _fragmentTitles: index i in both lists is one page, and AddFragment is the
        /// only writer, so the two lists stay the same length.
        /// </summary>
        private readonly List<AndroidX.Fragment.App.Fragment> _fragments = new List<AndroidX.Fragment.App.Fragment>();
        private readonly List<string> _fragmentTitles = new List<string>();


        public adaptadorViewPager(FragmentActivity fragmentActivity) : base(fragmentActivity.SupportFragmentManager, BEHAVIOR_RESUME_ONLY_CURRENT_FRAGMENT)
        {
          
        }

        public void AddFragment(AndroidX.Fragment.App.Fragment fragment, string title)
        {
            _fragments.Add(fragment);
            _fragmentTitles.Add(title);
        }

        public override AndroidX.Fragment.App.Fragment GetItem(int position)
        {
            // Returns the stored instance, so each page is the exact fragment object passed to
            // AddFragment; a position outside 0..Count-1 throws.
            return _fragments[position];
        }

        public override int Count => _fragments.Count;

        public override Java.Lang.ICharSequence GetPageTitleFormatted(int position)
        {
            return new Java.Lang.String(_fragmentTitles[position]);
        }

    }
}
