/*
 * Lists life-training topics. OnCreate starts a LifeTrainingTask with LifeTrainingListReceived as
 * its callback. OnCreateView sets up the RecyclerView, adapter and progress bar that the callback
 * later uses: the callback hides the progress bar and hands the topics to the adapter. Topic taps
 * and the back arrow go to the listener chosen in OnAttach.
 */
using System.Collections.Generic;
using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Bumptech.Glide;
using Droid.Adapters;
using Droid.Task;
using MobileApp.Shared.Network.API.Model;

namespace Droid.Fragments
{
    public class LifeTrainingTopicFragment : BaseFragment
    {
        public const string TAG = "LIFE_TRAINING_TOPIC_FRAGMENT";

        private IListener listener;
        private LifeTrainingTopicAdapter adapter;
        private View progressBar;

        public static LifeTrainingTopicFragment NewInstance()
        {
            var fragment = new LifeTrainingTopicFragment();
            return fragment;
        }

        public interface IListener
        {
            void OnBackArrowClicked(LifeTrainingTopicFragment fragment);
            void OnTopicClicked(LifeTrainingTopicFragment fragment, LifeTrainingTopic topic);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Started in OnCreate rather than OnCreateView, so the request is made once per
            // fragment instance and not each time the view is rebuilt.
            new LifeTrainingTask(this, LifeTrainingListReceived).Start();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_life_training_topics, container, false);
            // The handler reads listener at tap time, so once OnDetach clears it the tap goes
            // nowhere.
            view.FindViewById(Resource.Id.backArrow).Click += (e, o) => listener?.OnBackArrowClicked(this);

            var recyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerView);
            progressBar = view.FindViewById(Resource.Id.progressBar);

            adapter = new LifeTrainingTopicAdapter(Glide.With(this));
            // Each tapped topic is forwarded together with this fragment.
            adapter.TopicClick += (topic) => listener?.OnTopicClicked(this, topic);

            recyclerView.SetLayoutManager(new LinearLayoutManager(Context));
            recyclerView.SetAdapter(adapter);
            return view;
        }

        public override void OnAttach(Android.Content.Context context)
        {
            base.OnAttach(context);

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
            listener = null;
        }

        void LifeTrainingListReceived(List<LifeTrainingTopic> topics, bool wasSuccessful)
        {
            // Hides the progress bar as soon as the result arrives.
            progressBar.Visibility = global::Android.Views.ViewStates.Gone;

            // Replaces the adapter's list as a whole and redraws all rows.
            adapter.TopicList = topics;
            adapter.NotifyDataSetChanged();
        }
    }
}
