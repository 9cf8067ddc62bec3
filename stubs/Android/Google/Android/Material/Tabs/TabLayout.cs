// Stand-in for Material Components: TabLayout as a pager's indicator, one tab per page; tapping a tab shows its page.
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ViewPager.Widget;

namespace Google.Android.Material.Tabs
{
    public class TabLayout : HorizontalScrollView
    {
        ViewPager pager;

        public TabLayout(Context context) : base(context)
        {
        }

        public TabLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public void SetupWithViewPager(ViewPager viewPager)
        {
            if (pager != null)
                pager.PagesChanged -= UpdateTabs;
            pager = viewPager;
            if (pager != null)
                pager.PagesChanged += UpdateTabs;
            UpdateTabs();
        }

        /// <summary>The tabs follow the pager's pages; the current page's tab is the selected one.</summary>
        void UpdateTabs()
        {
            RemoveAllViews();
            for (int i = 0; i < (pager?.Adapter?.Count ?? 0); i++)
            {
                int position = i;
                var tab = new TabView(Context) { Selected = position == pager.CurrentItem };
                tab.Click += (sender, e) => pager.CurrentItem = position;
                AddView(tab);
            }
        }

        public sealed class TabView : LinearLayout
        {
            internal TabView(Context context) : base(context)
            {
            }

            public bool Selected { get; internal set; }
        }
    }
}
