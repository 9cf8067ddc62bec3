// Stand-in for AndroidX ViewPager: the adapter instantiates every page at once (so all pages are on screen, in
// order), again whenever its data changes; CurrentItem picks the page and tells the page-change listeners.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.ViewPager.Widget
{
    public class ViewPager : ViewGroup
    {
        readonly List<Java.Lang.Object> pages = new List<Java.Lang.Object>();
        readonly List<IOnPageChangeListener> listeners = new List<IOnPageChangeListener>();
        PagerAdapter adapter;
        int currentItem;

        public ViewPager(Context context) : base(context)
        {
        }

        public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public int PageMargin { get; set; }

        public PagerAdapter Adapter
        {
            get => adapter;
            set
            {
                if (adapter != null)
                {
                    DestroyPages();
                    adapter.pager = null;
                }
                adapter = value;
                currentItem = 0;
                if (adapter != null)
                    adapter.pager = this;
                Populate();
            }
        }

        public int CurrentItem
        {
            get => currentItem;
            set
            {
                var item = Math.Max(0, Math.Min(value, (adapter?.Count ?? 0) - 1));
                if (item == currentItem)
                    return;
                currentItem = item;
                // Only OnPageSelected is called here; ViewPager also reports OnPageScrolled and
                // scroll state changes as the page moves.
                foreach (var listener in listeners.ToList())
                    listener.OnPageSelected(item);
            }
        }

        public void AddOnPageChangeListener(IOnPageChangeListener listener) => listeners.Add(listener);

        internal void Populate()
        {
            DestroyPages();
            for (int position = 0; position < (adapter?.Count ?? 0); position++)
                pages.Add(adapter.InstantiateItem(this, position));
            currentItem = Math.Max(0, Math.Min(currentItem, pages.Count - 1));
        }

        void DestroyPages()
        {
            for (int position = 0; position < pages.Count; position++)
                adapter.DestroyItem(this, position, pages[position]);
            pages.Clear();
        }

        public interface IOnPageChangeListener : IJavaObject
        {
            void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels);
            void OnPageScrollStateChanged(int state);
            void OnPageSelected(int position);
        }
    }

    public abstract class PagerAdapter : Java.Lang.Object
    {
        internal ViewPager pager;

        public abstract int Count { get; }

        public abstract bool IsViewFromObject(View view, Java.Lang.Object @object);

        /// <summary>Makes the page's view, adds it to the container and returns the page's key.</summary>
        public abstract Java.Lang.Object InstantiateItem(ViewGroup container, int position);

        public abstract void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object);

        /// <summary>
        /// Every page is destroyed and instantiated again; AndroidX asks the adapter's
        /// getItemPosition and by default keeps the pages it has.
        /// </summary>
        public void NotifyDataSetChanged() => pager?.Populate();
    }
}
