// Stand-in for Material Components: TabLayout as a pager's indicator. Its dots draw nothing; the phone shows the
// pager's pages themselves.
using Android.Content;
using Android.Util;
using Android.Widget;
using AndroidX.ViewPager.Widget;

namespace Google.Android.Material.Tabs
{
    public class TabLayout : HorizontalScrollView
    {
        public TabLayout(Context context) : base(context)
        {
        }

        public TabLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>The pager whose pages the tabs stand for.</summary>
        internal ViewPager Pager { get; private set; }

        public void SetupWithViewPager(ViewPager viewPager) => Pager = viewPager;
    }
}
