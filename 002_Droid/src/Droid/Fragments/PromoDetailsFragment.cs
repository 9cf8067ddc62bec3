/*
 * Shows either a promotion or a piece of personalized content in one shared detail layout. Each
 * NewInstance overload stores its object as JSON under its own key. OnCreate checks the promotion
 * key first; otherwise it reads the personalized content, copying the shared fields into private
 * strings and flags. OnCreateView only finds the views and wires up clicks, while OnResume loads
 * the images and sets the text each time the fragment resumes. A learn-more tap hands the details
 * URL and three flags to the listener picked in OnAttach, which also creates the RenderScript
 * context used for the background blur.
 */
using Android.Content;
using Android.OS;
using Android.Renderscripts;
using Android.Views;
using Android.Widget;
using Bumptech.Glide;
using Bumptech.Glide.Request;
using Droid.Util;
using MobileApp.Shared.Network.API.Model;
using Newtonsoft.Json;

namespace Droid.Fragments
{
    public class PromoDetailsFragment : BaseFragment
    {
        public const string TAG = "PromoDetailsFragment";
        /// <summary>
        /// The two keys tell the two NewInstance overloads apart; a fragment's arguments hold only
        /// one of them.
        /// </summary>
        private const string PROMOTION_KEY = "promotion";
        private const string PERSONALIZED_CONTENT_KEY = "personalizedcontent";

        private IListener listener;

        private ImageView backgroundImageView;
        private ImageView imageView;
        private TextView titleView;
        private TextView detailsView;
        private TextView learnMoreButton;
        /// <summary>
        /// Wraps this fragment's Glide request manager; created in OnCreate and used by OnResume.
        /// </summary>
        private GlideHelper glide;
        private RenderScript renderScript;

        private string imageURL;
        private string title;
        private string description;
        private string detailsURL;

        private bool launchesExternalBrowser;
        /// <summary>
        /// Set only from personalized content; for a promotion it keeps its default value of false.
        /// </summary>
        private bool disableIdleTimer;
        private bool includeAccessToken;

        public interface IListener
        {
            void OnLearnMoreClicked(PromoDetailsFragment fragment, string detailsUrl, bool includeAccessToken, bool launchesExternalBrowser, bool disableIdleTimer);
            void OnBackClicked(PromoDetailsFragment fragment);
        }

        public static PromoDetailsFragment NewInstance(Promotion promotion)
        {
            var fragment = new PromoDetailsFragment()
            {
                Arguments = new Bundle()
            };

            var serialized = JsonConvert.SerializeObject(promotion);
            fragment.Arguments.PutString(PROMOTION_KEY, serialized);
            return fragment;
        }

        public static PromoDetailsFragment NewInstance(PersonalizedContent personalizedContent)
        {
            var fragment = new PromoDetailsFragment()
            {
                Arguments = new Bundle()
            };

            var serialized = JsonConvert.SerializeObject(personalizedContent);
            fragment.Arguments.PutString(PERSONALIZED_CONTENT_KEY, serialized);
            return fragment;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            glide = new GlideHelper(Glide.With(this));

            var promotionString = Arguments.GetString(PROMOTION_KEY);
            // A missing or blank promotion string means the fragment came from the
            // PersonalizedContent overload, so the else branch reads the other key.
            if (!string.IsNullOrWhiteSpace(promotionString))
            {
                var promotion = JsonConvert.DeserializeObject<Promotion>(promotionString);

                imageURL = promotion.ImageURL;
                title = promotion.Title;
                description = promotion.Description;
                detailsURL = promotion.DetailsURL;
                launchesExternalBrowser = promotion.LaunchesExternalBrowser;
                includeAccessToken = promotion.IncludeAccessToken;
            }
            else
            {
                var personalizedContentString = Arguments.GetString(PERSONALIZED_CONTENT_KEY);
                var personalizedContent = JsonConvert.DeserializeObject<PersonalizedContent>(personalizedContentString);

                imageURL = personalizedContent.ImageURL;
                title = personalizedContent.Title;
                // Personalized content supplies its description from DetailsBody rather than from
                // a Description field.
                description = personalizedContent.DetailsBody;
                detailsURL = personalizedContent.DetailsURL;
                launchesExternalBrowser = personalizedContent.LaunchesExternalBrowser;
                disableIdleTimer = personalizedContent.DisableIdleTimer;
                includeAccessToken = personalizedContent.IncludeAccessToken;
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_promo_details, container, false);
            backgroundImageView = view.FindViewById<ImageView>(Resource.Id.backgroundImageView);
            imageView = view.FindViewById<ImageView>(Resource.Id.imageView);
            titleView = view.FindViewById<TextView>(Resource.Id.titleView);
            detailsView = view.FindViewById<TextView>(Resource.Id.detailsView);
            learnMoreButton = view.FindViewById<TextView>(Resource.Id.learnMoreButton);
            learnMoreButton.Click += (sender, e) => FireLearnMoreClickedListener();

            view.FindViewById(Resource.Id.backArrow).Click += (e, o) => FireBackClickedListener();

            return view;
        }

        /// <summary>
        /// Images and text are set again on every resume, so returning from another screen repeats
        /// the Glide requests. This relies on OnCreate having built glide and OnAttach having
        /// created renderScript, both of which Android runs before OnResume.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();

            // Background image: a blurred, center-cropped copy of the image, with the placeholder
            // shown while it loads.
            glide.Glide.Load(imageURL)
                .Apply(RequestOptions
                    .BitmapTransform(new BlurAndCenterCropTransform(renderScript, 24))
                    .Placeholder(Resource.Drawable.home_placeholder))
                .Into(backgroundImageView);

            // Foreground image: the same URL fitted inside the view without cropping.
            glide.Glide.Load(imageURL)
                .Apply(RequestOptions.FitCenterTransform().Placeholder(Resource.Drawable.home_placeholder))
                .Into(imageView);

            titleView.Text = title;
            detailsView.Text = description;
            // Invisible rather than Gone, so the button keeps its space in the layout; a null,
            // empty or whitespace-only URL hides it.
            learnMoreButton.Visibility = string.IsNullOrWhiteSpace(detailsURL) ? ViewStates.Invisible : ViewStates.Visible;
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            // Created on each attach and destroyed in OnDetach, so a re-attached fragment gets a
            // new context.
            renderScript = RenderScript.Create(context);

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
            // Released together with the listener; taps after detach fall through the
            // null-conditional calls.
            renderScript?.Destroy();
            renderScript = null;
            listener = null;
        }

        private void FireLearnMoreClickedListener()
        {
            // Forwards the fields exactly as OnCreate stored them, so for a promotion
            // disableIdleTimer is always false.
            listener?.OnLearnMoreClicked(this, detailsURL, includeAccessToken, launchesExternalBrowser, disableIdleTimer);
        }

        private void FireBackClickedListener()
        {
            listener?.OnBackClicked(this);
        }
    }
}
