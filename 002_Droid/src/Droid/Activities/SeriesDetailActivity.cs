/*
 * Shows one series' messages. The series id from the launching intent is fetched with
 * PodcastSingleTask, and when the series arrives the title and the adapter's list are filled from
 * it. Tapping a message starts the player with both the series id and the message id. Tapping its
 * notes opens them through MessagePlayerActivity.ShowNotes.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Bumptech.Glide;
using Droid.Adapters;
using Droid.Task;
using Droid.Util;
using MobileApp.Shared.Network.API.Model;

namespace Droid.Activities
{
    /// <summary>
    /// The messages of one series (extra series-id-key), with their progress; each opens the player.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class SeriesDetailActivity : BaseActivity
    {
        private TextView title;
        private RemainingSeriesAdapter messagesAdapter;
        /// <summary>
        /// Null until the first successful load. The list only gets rows from this series, so a
        /// message click always finds it set.
        /// </summary>
        private MobileAppSeries series;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.ActivitySeriesDetail);

            title = FindViewById<TextView>(Resource.Id.title);
            FindViewById(Resource.Id.back_arrow).Click += (sender, e) => Finish();

            // Glide.With(this) ties the adapter's image loads to this activity's lifecycle.
            messagesAdapter = new RemainingSeriesAdapter(Glide.With(this), new MessageInfoDatabase(this));
            messagesAdapter.MessageClicked += ShowMessagePlayer;
            messagesAdapter.NotesClicked += message => MessagePlayerActivity.ShowNotes(this, message);
            var list = FindViewById<RecyclerView>(Resource.Id.recyclerView);
            list.SetLayoutManager(new LinearLayoutManager(this));
            list.SetAdapter(messagesAdapter);

            // A missing extra gives id 0, which is requested like any other id.
            new PodcastSingleTask(Intent.GetIntExtra(MessagePlayerActivity.SERIES_ID_KEY, 0), this, OnSeriesLoaded).Start();
        }

        /// <summary>
        /// Delivered again on each resume, which shows the progress made in the player meanwhile.
        /// </summary>
        void OnSeriesLoaded(MobileAppSeries loaded, bool isSuccessful)
        {
            // A failed or null result changes nothing, so the last title and list stay on screen.
            if (isSuccessful && loaded != null)
            {
                series = loaded;
                title.Text = series.Name;
                messagesAdapter.Messages = MessagePlayerActivity.VisibleMessages(series);
                messagesAdapter.NotifyDataSetChanged();
            }
        }

        void ShowMessagePlayer(MobileAppMessage message)
        {
            Intent intent = new Intent(this, typeof(MessagePlayerActivity));
            intent.PutExtra(MessagePlayerActivity.SERIES_ID_KEY, series.Id);
            intent.PutExtra(MessagePlayerActivity.MESSAGE_ID_KEY, message.Id);
            StartActivity(intent);
        }
    }
}
