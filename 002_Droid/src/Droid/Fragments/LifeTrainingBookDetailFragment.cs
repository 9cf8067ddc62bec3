/*
 * Shows one life-training resource, a book, in detail. NewInstance packs the resource as JSON into
 * the fragment's arguments. OnCreateView unpacks it to fill the title, author and summary text,
 * and loads the same image twice: blurred into the background and plain into the cover view.
 * OnAttach picks the listener, preferring a parent fragment over the host context, and creates the
 * RenderScript context that the blur transform needs; OnDetach releases both. The two click
 * handlers only forward to the listener, so with no listener the taps do nothing.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Renderscripts;
using Bumptech.Glide;
using Bumptech.Glide.Request;
using Droid.Util;
using MobileApp.Shared.Network.API.Model;
using Newtonsoft.Json;

namespace Droid.Fragments
{
    public class LifeTrainingBookDetailFragment : BaseFragment
    {
        public const string TAG = "BOOK_FRAGMENT";
        /// <summary>
        /// Bundle key that NewInstance writes the JSON under and OnCreateView reads it back from;
        /// both sides must use the same key.
        /// </summary>
        const string LIFE_TRAINING_RESOURCE = "LIFE_TRAINING_RESOURCE";

        /// <summary>
        /// Set only in OnCreateView from the arguments. The view-book handler reads this field at
        /// click time, not when the lambda is created.
        /// </summary>
        LifeTrainingResource lifeTrainingResource;

        IListener listener;
        /// <summary>
        /// Created on each attach and destroyed on detach; handed to the blur transform when the
        /// view is built.
        /// </summary>
        RenderScript renderScript;

        public static LifeTrainingBookDetailFragment NewInstance(LifeTrainingResource lifeTrainingResource)
        {
            var fragment = new LifeTrainingBookDetailFragment();
            // Storing the resource as a JSON string in the arguments Bundle lets it survive
            // re-creation of the fragment, because Android keeps a fragment's arguments with its
            // saved state.
            var serialized = JsonConvert.SerializeObject(lifeTrainingResource);
            fragment.Arguments = new Bundle();
            fragment.Arguments.PutString(LIFE_TRAINING_RESOURCE, serialized);
            return fragment;
        }

        public interface IListener
        {
            void OnViewBookClicked(LifeTrainingBookDetailFragment fragment, LifeTrainingResource resource);
            void OnBackArrowClicked(LifeTrainingBookDetailFragment fragment);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override void OnAttach(Android.Content.Context context)
        {
            base.OnAttach(context);
            renderScript = RenderScript.Create(context);

            // A parent fragment that implements IListener wins over the host context. If neither
            // implements it, listener stays null and clicks are ignored.
            if (ParentFragment is IListener)
            {
                listener = ParentFragment as IListener;
            }
            else if (context is IListener)
            {
                listener = context as IListener;
            }
        }

        public override void OnDetach()
        {
            base.OnDetach();
            // The context is destroyed and dropped here; views created after detach would pass
            // null to the blur transform.
            renderScript?.Destroy();
            renderScript = null;
            listener = null;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Deserialized each time the view is created, so a rebuilt view gets its fields from
            // the same arguments.
            var argumentString = Arguments.GetString(LIFE_TRAINING_RESOURCE);
            lifeTrainingResource = JsonConvert.DeserializeObject<LifeTrainingResource>(argumentString);

            var view = inflater.Inflate(Resource.Layout.fragment_life_training_book_detail, container, false);

            // Each handler passes this fragment so the listener can tell which fragment raised the
            // event.
            view.FindViewById(Resource.Id.backArrow).Click += (e, o) => OnBackArrowPressed(this);
            view.FindViewById(Resource.Id.viewBookButton).Click += (e, o) => OnViewBookClicked(this, lifeTrainingResource);

            var title = view.FindViewById<TextView>(Resource.Id.titleView);
            var author = view.FindViewById<TextView>(Resource.Id.author);
            var summary = view.FindViewById<TextView>(Resource.Id.body);

            title.Text = lifeTrainingResource.Title;
            author.Text = lifeTrainingResource.Author;
            summary.Text = lifeTrainingResource.Content;

            var image = view.FindViewById<ImageView>(Resource.Id.backgroundImageView);
            // Background image: the URL goes through the blur and center-crop transform, and the
            // placeholder shows while it loads.
            Glide.With(this)
                .Load(lifeTrainingResource.ImageURL)
                .Apply(RequestOptions
                    .BitmapTransform(new BlurAndCenterCropTransform(renderScript, 24))
                    .Placeholder(Resource.Drawable.home_placeholder))
                .Into(image);

            // Cover image: the same URL, loaded with no transform and no placeholder.
            var book = view.FindViewById<ImageView>(Resource.Id.imageView);
            Glide.With(this)
                .Load(lifeTrainingResource.ImageURL)
                .Into(book);
            return view;
        }

        void OnViewBookClicked(LifeTrainingBookDetailFragment fragment, LifeTrainingResource resource)
        {
            listener?.OnViewBookClicked(fragment, resource);
        }

        public void OnBackArrowPressed(LifeTrainingBookDetailFragment fragment)
        {
            listener?.OnBackArrowClicked(fragment);
        }
    }
}
