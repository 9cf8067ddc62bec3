using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Bumptech.Glide;
using Droid.Adapters;
using Droid.Task;
using MobileApp.Shared.Analytics;
using MobileApp.Shared.Network.API.Model;

namespace Droid.Activities
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class NotesListActivity : BaseActivity
    {
        private NotesListAdapter adapter;
        private RecyclerView recyclerView;


        /// <summary>
        /// Recreation after rotation starts the notes request again, since nothing here is kept in
        /// the saved state.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_notes_list);


            // Setup recyclerView 
            recyclerView = FindViewById<RecyclerView>(Resource.Id.recyclerView);
            FindViewById(Resource.Id.backArrowView).Click += (e, o) => Finish();
            adapter = new NotesListAdapter(Glide.With(this));
            adapter.NoteClick += ShowNotes;
            recyclerView.SetLayoutManager(new LinearLayoutManager(this));
            recyclerView.SetAdapter(adapter);

            AnalyticsEngine.Log(AnalyticsType.More.My_Notes, "");

            // load and show the notes
            ShowProgress();
            // The progress indicator shown just above is hidden in OnUserNotesResult whether the
            // request succeeded or not.
            new PodcastUserNotesTask(this, OnUserNotesResult).Start();
        }

        private void ShowNotes(string noteUrl, string noteName)
        {
            // A summary missing either value opens nothing, so NotesActivity always receives both
            // extras.
            if(noteUrl != null && noteName != null)
            {
                // open the Notes activity to show the note at that URL, passing it the title
                var intent = new Intent(this, typeof(NotesActivity));
                intent.PutExtra(NotesActivity.NOTE_URL, noteUrl);
                intent.PutExtra(NotesActivity.NOTE_NAME, noteName);
                StartActivity(intent);
            }
        }

        private void OnUserNotesResult(List<MobileAppUserNoteSummary> summaryList, bool isSuccessful)
        {
            HideProgress();

            // On failure the adapter keeps whatever series list it already had.
            if (isSuccessful)
            {
                // only show items that have a message note URL and actual note content
                summaryList = summaryList.Where(s => !string.IsNullOrWhiteSpace(s.MessageNoteURL) && App.Shared.Utils.NotesHelper.HasUserNotes(s.MessageNoteURL)).ToList();

                // arrange the notes by series
                var currentSeries = string.Empty;
                var currentGroup = new NotesListAdapter.SeriesGroup();
                var seriesList = new List<NotesListAdapter.SeriesGroup>();
                // A new group starts at the first item and whenever the series name differs from the
                // previous item. Items of one series share a group only if they arrive next to each
                // other: A, A, B, A gives three groups. An empty filtered list gives an empty series list.
                foreach (var summary in summaryList)
                {
                    // only get this once for each new series
                    if (seriesList.Count == 0 || currentSeries != summary.SeriesName)
                    {
                        currentGroup = new NotesListAdapter.SeriesGroup();
                        seriesList.Add(currentGroup);
                        currentSeries = summary.SeriesName;
                    }

                    // group up by series
                    currentGroup.SummariesForSeries.Add(summary);
                }

                // Groups keep the order in which their first item appeared in the filtered list.
                adapter.SetSeriesList(seriesList);
            }
        }
    }
}
