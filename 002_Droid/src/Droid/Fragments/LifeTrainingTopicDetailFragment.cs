/*
 * Shows one life-training topic: its title, body text, a center-cropped header image and a list of
 * the topic's resources. NewInstance stores the topic as JSON in the arguments. OnCreateView reads
 * it back, logs a detail-view analytics event with the topic title, and feeds the topic's
 * Resources into a RecyclerView adapter. Taps on the back arrow, the talk-to-someone button and
 * any resource row are forwarded to the listener that OnAttach found on the parent fragment or the
 * host context.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Bumptech.Glide;
using Bumptech.Glide.Request;
using Droid.Adapters;
using MobileApp.Shared.Analytics;
using MobileApp.Shared.Network.API.Model;
using Newtonsoft.Json;

namespace Droid.Fragments
{
    public class LifeTrainingTopicDetailFragment : BaseFragment
    {
        public const string TAG = "LIFE_TRAINING_TOPIC_DETAIL_FRAGMENT";
        /// <summary>
        /// Bundle key shared by NewInstance and OnCreateView for the serialized topic.
        /// </summary>
        const string LIFE_TRAINING_TOPIC = "LIFE_TRAINING_TOPIC";

        /// <summary>
        /// Filled in OnCreateView. OnTalkToSomeoneClicked later reads its Title, which works
        /// because that button exists only once the view has been built.
        /// </summary>
        LifeTrainingTopic lifeTrainingTopic;

        IListener listener;
        /// <summary>
        /// Rebuilt on each OnCreateView, so a recreated view gets a fresh adapter with its own
        /// click subscription.
        /// </summary>
        LifeTrainingResourceAdapter adapter;

        public static LifeTrainingTopicDetailFragment NewInstance(LifeTrainingTopic lifeTrainingTopic)
        {
            var fragment = new LifeTrainingTopicDetailFragment();
            var serialized = JsonConvert.SerializeObject(lifeTrainingTopic);
            fragment.Arguments = new Bundle();
            fragment.Arguments.PutString(LIFE_TRAINING_TOPIC, serialized);
            return fragment;
        }

        public interface IListener
        {
            void OnBackArrowClicked(LifeTrainingTopicDetailFragment fragment);
            void OnResourceClicked(LifeTrainingTopicDetailFragment fragment, LifeTrainingResource resource);
            void OnTalkToSomeoneClicked(LifeTrainingTopicDetailFragment fragment, string lifeTrainingTitle);
        }

        public override void OnAttach(Android.Content.Context context)
        {
            base.OnAttach(context);

            // A parent fragment that implements IListener is preferred over the host context; if
            // neither does, the taps are ignored.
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
            // Clearing the reference keeps a detached fragment from calling into its old host;
            // later taps fall through the null-conditional calls.
            listener = null;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var argumentString = Arguments.GetString(LIFE_TRAINING_TOPIC);
            lifeTrainingTopic = JsonConvert.DeserializeObject<LifeTrainingTopic>(argumentString);

            // Runs whenever the view is created, so a view rebuilt for the same fragment logs the
            // event again.
            AnalyticsEngine.Log(AnalyticsType.Care_And_Support.Detail, lifeTrainingTopic.Title);

            var view = inflater.Inflate(Resource.Layout.fragment_life_training_topic_detail, container, false);

            view.FindViewById(Resource.Id.backArrow).Click += (e, o) => OnBackArrowClicked(this);
            view.FindViewById(Resource.Id.talkToSomeoneButton).Click += (e, o) => OnTalkToSomeoneClicked(this);

            var title = view.FindViewById<TextView>(Resource.Id.titleView);
            var body = view.FindViewById<TextView>(Resource.Id.body);

            title.Text = lifeTrainingTopic.Title;
            body.Text = lifeTrainingTopic.Content;

            var imageView = view.FindViewById<ImageView>(Resource.Id.imageView);
            Glide.With(this)
                .Load(lifeTrainingTopic.ImageURL)
                .Apply(RequestOptions.CenterCropTransform()
                            .Placeholder(Resource.Drawable.home_placeholder))
                .Into(imageView);

            var recyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerView);

            // The adapter shares this fragment's Glide request manager, so its image loads follow
            // this fragment's lifecycle.
            adapter = new LifeTrainingResourceAdapter(Glide.With(this));
            // Each row tap arrives as the tapped LifeTrainingResource and is passed on together
            // with this fragment.
            adapter.ResourceClick += (resource) => OnResourceClicked(this, resource);

            recyclerView.SetLayoutManager(new LinearLayoutManager(Context));
            recyclerView.SetAdapter(adapter);

            // The list is assigned after the adapter is attached, so NotifyDataSetChanged is what
            // makes the RecyclerView draw the rows.
            adapter.ResourceList = lifeTrainingTopic.Resources;
            adapter.NotifyDataSetChanged();
            return view;
        }

        void OnResourceClicked(LifeTrainingTopicDetailFragment fragment, LifeTrainingResource resource)
        {
            listener?.OnResourceClicked(fragment, resource);
        }

        public void OnBackArrowClicked(LifeTrainingTopicDetailFragment fragment)
        {
            listener?.OnBackArrowClicked(fragment);
        }

        public void OnTalkToSomeoneClicked(LifeTrainingTopicDetailFragment fragment)
        {
            // Sends the topic title so the receiver knows which topic the request came from.
            listener?.OnTalkToSomeoneClicked(fragment, lifeTrainingTopic.Title);
        }
    }
}
