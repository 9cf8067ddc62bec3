// Stand-in for the Android platform: android.view.View and ViewGroup, a real view tree (ids, visibility, focus, clicks).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Util;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8,
    }

    public enum MeasureSpecMode
    {
        Unspecified = 0,
        Exactly = 1073741824,
        AtMost = -2147483648,
    }

    [Flags]
    public enum GravityFlags
    {
        NoGravity = 0,
        CenterHorizontal = 1,
        Left = 3,
        Right = 5,
        CenterVertical = 16,
        Center = 17,
        Top = 48,
        Bottom = 80,
    }

    public enum ScrollbarStyles
    {
        InsideOverlay = 0,
        OutsideOverlay = 33554432,
    }

    public enum OverScrollMode
    {
        Always = 0,
        IfContentScrolls = 1,
        Never = 2,
    }

    public enum ScrollbarPosition
    {
        Default = 0,
        Left = 1,
        Right = 2,
    }

    public interface IViewParent : Android.Runtime.IJavaObject
    {
    }

    public class View : Java.Lang.Object
    {
        public const int NoId = -1;

        public View(Context context)
        {
            Context = context;
        }

        /// <summary>Built from a layout: reads android:id, android:visibility and android:enabled.</summary>
        public View(Context context, IAttributeSet attrs) : this(context)
        {
            var id = attrs?.GetAttributeValue(LayoutInflater.AndroidNs, "id");
            if (id != null)
                Id = Android.App.ActivityThread.Resources.Require(id.Substring(id.IndexOf('/') + 1), "id");
            Visibility = attrs?.GetAttributeValue(LayoutInflater.AndroidNs, "visibility") switch
            {
                "gone" => ViewStates.Gone,
                "invisible" => ViewStates.Invisible,
                _ => ViewStates.Visible,
            };
            Enabled = attrs?.GetAttributeValue(LayoutInflater.AndroidNs, "enabled") != "false";
        }

        public Context Context { get; }
        public int Id { get; set; } = NoId;
        public IViewParent Parent { get; internal set; }
        public virtual ViewStates Visibility { get; set; }
        public virtual bool Enabled { get; set; } = true;
        public float Alpha { get; set; } = 1f;
        public Java.Lang.Object Tag { get; set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        public Android.Graphics.Drawables.Drawable Background { get; set; }

        float x, y;
        ViewTreeObserver observer;

        /// <summary>
        /// Nothing is measured: a view is as wide as its LayoutParameters say in pixels, else (match or wrap) as its
        /// parent, and the screen at the top. The same for the height.
        /// </summary>
        public int Width => LayoutParameters?.Width >= 0 ? LayoutParameters.Width : Parent is View p ? p.Width : Context.Resources.DisplayMetrics.WidthPixels;
        public int Height => LayoutParameters?.Height >= 0 ? LayoutParameters.Height : Parent is View p ? p.Height : Context.Resources.DisplayMetrics.HeightPixels;

        public float GetX() => x;
        public void SetX(float x) => this.x = x;
        public float GetY() => y;
        public void SetY(float y) => this.y = y;

        /// <summary>The observer of the view's tree (one for the window it is in).</summary>
        public ViewTreeObserver ViewTreeObserver => RootView.observer ??= new ViewTreeObserver();

        /// <summary>Asks for a layout pass of the view's tree; its observer reports it.</summary>
        public void RequestLayout() => RootView.observer?.RequestPass();

        public event EventHandler Click;

        public bool HasOnClickListeners => Click != null;

        // Scrolling is only kept: nothing is drawn.
        public ScrollbarStyles ScrollBarStyle { get; set; }
        public OverScrollMode OverScrollMode { get; set; }
        public ScrollbarPosition VerticalScrollbarPosition { get; set; }

        // Drawing does nothing here: the background and padding are not kept.
        public virtual void SetBackgroundColor(Android.Graphics.Color color)
        {
        }

        /// <summary>The drawable set as the background, as the phone prints it ("@drawable/name").</summary>
        public string BackgroundSource { get; private set; }

        public void SetBackgroundResource(int resid) =>
            BackgroundSource = resid == 0 ? null : "@drawable/" + Android.App.ActivityThread.Resources.GetResourceEntryName(resid);

        public virtual void SetPadding(int left, int top, int right, int bottom)
        {
        }

        // Nothing is drawn or measured: Draw and OnDraw do nothing, and a view measures as its
        // LayoutParameters' size in pixels (0 for match or wrap).
        public virtual void Draw(Android.Graphics.Canvas canvas) => OnDraw(canvas);

        bool willNotDraw;

        /// <summary>A view that will not draw (a ViewGroup's default) is skipped by drawing unless it has a background.</summary>
        public void SetWillNotDraw(bool willNotDraw) => this.willNotDraw = willNotDraw;

        public bool WillNotDraw() => willNotDraw;

        protected virtual void OnDraw(Android.Graphics.Canvas canvas)
        {
        }

        protected virtual void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
        }

        public void Invalidate()
        {
        }

        public int MeasuredWidth { get; private set; }
        public int MeasuredHeight { get; private set; }

        public void Measure(int widthMeasureSpec, int heightMeasureSpec)
        {
            MeasuredWidth = Math.Max(0, LayoutParameters?.Width ?? 0);
            MeasuredHeight = Math.Max(0, LayoutParameters?.Height ?? 0);
        }

        public static class MeasureSpec
        {
            public static int MakeMeasureSpec(int size, MeasureSpecMode mode) => (size & 0x3FFFFFFF) | (int)mode;
        }

        public bool Focusable { get; set; } = true;
        public bool FocusableInTouchMode { get; set; } = true;

        public void SetScrollContainer(bool isScrollContainer)
        {
        }

        /// <summary>An animator of this view's properties (see ViewPropertyAnimator).</summary>
        public ViewPropertyAnimator Animate() => new ViewPropertyAnimator(this);

        /// <summary>Moves the view to the end of its parent's children, on top of its siblings.</summary>
        public void BringToFront()
        {
            if (Parent is ViewGroup parent)
            {
                parent.RemoveView(this);
                parent.AddView(this);
            }
        }

        IOnTouchListener touchListener;

        public void SetOnTouchListener(IOnTouchListener l) => touchListener = l;

        /// <summary>Hands a touch to the view's touch listener; false when it has none or the listener does not take it.</summary>
        public virtual bool DispatchTouchEvent(MotionEvent e) => touchListener?.OnTouch(this, e) ?? false;

        public interface IOnTouchListener : Android.Runtime.IJavaObject
        {
            bool OnTouch(View v, MotionEvent e);
        }

        /// <summary>Fires Click when the view is enabled; true when the view takes clicks at all.</summary>
        public virtual bool PerformClick()
        {
            if (Click == null)
                return false;
            if (Enabled)
                Click(this, EventArgs.Empty);
            return true;
        }

        public View RootView
        {
            get
            {
                View v = this;
                while (v.Parent is View p)
                    v = p;
                return v;
            }
        }

        internal Window Window => (RootView as Window.DecorViewLayout)?.Owner;

        /// <summary>True when this view and all its parents are visible and it sits in a window.</summary>
        public bool IsShown
        {
            get
            {
                for (View v = this; v != null; v = v.Parent as View)
                    if (v.Visibility != ViewStates.Visible)
                        return false;
                return Window != null;
            }
        }

        public IBinder WindowToken => Window?.Token;

        public bool IsFocused => Window?.CurrentFocus == this;

        public bool RequestFocus()
        {
            var window = Window;
            if (window == null || Visibility != ViewStates.Visible)
                return false;
            window.CurrentFocus = this;
            return true;
        }

        public void ClearFocus()
        {
            if (IsFocused)
                Window.CurrentFocus = null;
        }

        /// <summary>Inflates the layout into root (attached), or returns it alone when root is null.</summary>
        public static View Inflate(Context context, int resource, ViewGroup root) => LayoutInflater.From(context).Inflate(resource, root);

        public View FindViewById(int id) => FindViewTraversal(id);

        public T FindViewById<T>(int id) where T : View => (T)FindViewTraversal(id);

        internal virtual View FindViewTraversal(int id) => Id == id ? this : null;

        /// <summary>What a view keeps when its fragment's view is destroyed for the back stack (an EditText's text...).</summary>
        internal virtual object SaveViewState() => null;

        internal virtual void RestoreViewState(object state)
        {
        }

        internal virtual void SaveHierarchyState(Dictionary<int, object> container)
        {
            if (Id != NoId && SaveViewState() is object state)
                container[Id] = state;
        }

        internal virtual void RestoreHierarchyState(Dictionary<int, object> container)
        {
            if (Id != NoId && container.TryGetValue(Id, out var state))
                RestoreViewState(state);
        }
    }

    public class ViewGroup : View, IViewParent
    {
        readonly List<View> children = new List<View>();

        public ViewGroup(Context context) : base(context)
        {
            SetWillNotDraw(true);
        }

        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            SetWillNotDraw(true);
        }

        public int ChildCount => children.Count;

        protected virtual void DispatchDraw(Android.Graphics.Canvas canvas)
        {
        }

        public View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;

        public int IndexOfChild(View child) => children.IndexOf(child);

        public virtual void AddView(View child) => AddView(child, -1);

        public virtual void AddView(View child, LayoutParams @params)
        {
            child.LayoutParameters = @params;
            AddView(child, -1);
        }

        /// <summary>A child added without layout parameters gets the default ones (wrap its content).</summary>
        public virtual void AddView(View child, int index)
        {
            if (child.Parent != null)
                throw new Java.Lang.IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            child.LayoutParameters ??= new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
            child.Parent = this;
            children.Insert(index < 0 ? children.Count : index, child);
        }

        public virtual void RemoveView(View view)
        {
            if (children.Remove(view))
            {
                view.ClearFocus();
                view.Parent = null;
            }
        }

        public virtual void RemoveAllViews()
        {
            foreach (var child in children.ToArray())
                RemoveView(child);
        }

        internal override void SaveHierarchyState(Dictionary<int, object> container)
        {
            base.SaveHierarchyState(container);
            foreach (var child in children)
                child.SaveHierarchyState(container);
        }

        internal override void RestoreHierarchyState(Dictionary<int, object> container)
        {
            base.RestoreHierarchyState(container);
            foreach (var child in children)
                child.RestoreHierarchyState(container);
        }

        internal override View FindViewTraversal(int id)
        {
            if (Id == id)
                return this;
            foreach (var child in children)
                if (child.FindViewTraversal(id) is View v)
                    return v;
            return null;
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; set; }
            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height)
            {
            }

            public int LeftMargin { get; set; }
            public int TopMargin { get; set; }
            public int RightMargin { get; set; }
            public int BottomMargin { get; set; }
        }
    }
}
