/*
 * Shows a group's coach toolbox: a tabbed pager of message videos, an optional board section with
 * a pastor's notes and a video, and two buttons that open web pages. The content and group id
 * travel as Bundle arguments from NewInstance, with the content as JSON. OnCreate reads them back
 * from saved state or the arguments, and OnSaveInstanceState writes them out again. OnCreateView
 * builds every view from that content and hides whatever has no data. User actions are logged and
 * then passed to the host activity through IListener, which is held only between OnAttach and
 * OnDetach.
 */
using System;
using System.Linq;
using Android.Content;
using Android.OS;
using AndroidX.ViewPager.Widget;
using Android.Views;
using Android.Widget;
using Droid.Adapters;
using Droid.Util;
using Google.Android.Material.Tabs;
using Newtonsoft.Json;
using AndroidX.Fragment.App;
using Bumptech.Glide;
using Bumptech.Glide.Request;
using MobileApp.Shared.Analytics;
using MobileApp.Shared.Network.API.Model;
using App.Shared.Utils;

namespace Droid.Fragments
{
    /// <summary>
    /// The fragment registers itself as its pager's page-change listener. Only OnPageSelected does
    /// any work; the other two callbacks exist because the interface requires them and are left
    /// empty.
    /// </summary>
    public class GroupCoachToolboxFragment : Fragment, ViewPager.IOnPageChangeListener
    {
        public const string TAG = "group-coach-toolbox-fragment";
        /// <summary>
        /// These keys are shared by the arguments Bundle and the saved-state Bundle. Every Put and
        /// Get must use the same key, so renaming one means renaming it everywhere.
        /// </summary>
        private const string TOOLBOX_CONTENT = "toolbox-content";
        private const string GROUP_GUID = "group-guid";

        /// <summary>
        /// This is the host activity, cast in OnAttach. It is null when the host does not implement
        /// IListener or after OnDetach, which is why every call site uses ?. and a click then does
        /// nothing.
        /// </summary>
        private IListener listener;
        /// <summary>
        /// Kept as a field because OnPageSelected reads its Messages list to find the title for a
        /// page index.
        /// </summary>
        private ToolboxMessagesAdapter toolboxMessagesAdapter;
        private TextView currentMessageTitle;
        /// <summary>
        /// Filled in OnCreate, before OnCreateView runs. OnCreateView dereferences it without a
        /// null check, so the stored JSON must describe an object.
        /// </summary>
        private ToolboxContent toolboxContent;
        private string groupGuid;

        /// <summary>
        /// The host activity implements these callbacks to act on navigation and media taps. Each
        /// one passes this fragment as its first argument.
        /// </summary>
        public interface IListener
        {
            void OnBackArrowClicked(GroupCoachToolboxFragment fragment);
            void OnPlayVideo(GroupCoachToolboxFragment fragment, MobileAppMessage message);
            void OnOpenBrowser(GroupCoachToolboxFragment fragment, string url, bool useAccessToken);
            void OnPlayAPBoardVideo(GroupCoachToolboxFragment fragment, string url, string title, string subtitle);
        }

        /// <summary>
        /// The content is serialized to a JSON string for the Bundle and deserialized in OnCreate
        /// under the same key. The group id is stored as is and later goes into the curriculum
        /// link's query.
        /// </summary>
        public static GroupCoachToolboxFragment NewInstance(ToolboxContent toolboxContent, string groupGuid)
        {
            var fragment = new GroupCoachToolboxFragment { Arguments = new Bundle() };
            fragment.Arguments.PutString(TOOLBOX_CONTENT, JsonConvert.SerializeObject(toolboxContent));
            fragment.Arguments.PutString(GROUP_GUID, groupGuid);

            return fragment;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // When the fragment is re-created, the saved state takes precedence over the original
            // arguments.
            if (savedInstanceState != null)
            {
                toolboxContent = JsonConvert.DeserializeObject<ToolboxContent>(savedInstanceState.GetString(TOOLBOX_CONTENT));
                groupGuid = savedInstanceState.GetString(GROUP_GUID);
            }
            else
            {
                toolboxContent = JsonConvert.DeserializeObject<ToolboxContent>(Arguments.GetString(TOOLBOX_CONTENT));
                groupGuid = Arguments.GetString(GROUP_GUID);
            }
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            // Writes the same JSON form under the same keys that OnCreate reads.
            outState.PutString(TOOLBOX_CONTENT, JsonConvert.SerializeObject(toolboxContent));
            outState.PutString(GROUP_GUID, groupGuid);

            base.OnSaveInstanceState(outState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Inflated without attaching (false); the returned view is what the fragment shows.
            var rootView = inflater.Inflate(Resource.Layout.fragment_group_coach_toolbox, container, false);
            rootView.FindViewById<View>(Resource.Id.back_arrow).Click += delegate {
                listener?.OnBackArrowClicked(this);
            };

            var viewPager = rootView.FindViewById<AndroidX.ViewPager.Widget.ViewPager>(Resource.Id.view_pager);
            var tabLayout = rootView.FindViewById<TabLayout>(Resource.Id.tab_layout);
            currentMessageTitle = rootView.FindViewById<TextView>(Resource.Id.current_message_title);

            var apBoardLayout = rootView.FindViewById(Resource.Id.ap_board_layout);
            var apBoardLineGraphic = rootView.FindViewById(Resource.Id.ap_board_line_graphic);
            var apBoardGuideline = rootView.FindViewById(Resource.Id.ap_board_guideline);
            var apBoardBackground = rootView.FindViewById(Resource.Id.ap_board_background);

            var apBoardAssociatePastorImage = rootView.FindViewById<ImageView>(Resource.Id.ap_board_associate_pastor_image);
            var apBoardAssociatePastorName = rootView.FindViewById<TextView>(Resource.Id.ap_board_associate_pastor_name);
            var apBoardDate = rootView.FindViewById<TextView>(Resource.Id.ap_board_date);
            var apBoardSummary = rootView.FindViewById<TextView>(Resource.Id.ap_board_summary);
            var apBoardTipOfTheWeek = rootView.FindViewById<TextView>(Resource.Id.ap_board_tip_of_the_week);
            var apBoardTipOfTheWeekText = rootView.FindViewById<TextView>(Resource.Id.ap_board_tip_of_the_week_text);

            var videoThumbnail = rootView.FindViewById<ImageView>(Resource.Id.video_thumbnail);
            var videoDate = rootView.FindViewById<TextView>(Resource.Id.video_date);
            var videoName = rootView.FindViewById<TextView>(Resource.Id.video_name);

            var curriculum = rootView.FindViewById<TextView>(Resource.Id.curriculum);
            var rightNow = rootView.FindViewById<TextView>(Resource.Id.right_now);

            // A single Glide request manager, tied to this fragment, serves the adapter, the board
            // profile photo and the video thumbnail.
            var requestManager = Glide.With(this);
            // Takes its context from container, so this code needs a non-null container.
            toolboxMessagesAdapter = new ToolboxMessagesAdapter(container.Context, requestManager);
            // Each adapter event carries the clicked message. The handler logs it under the
            // message's name and then hands it to the host.
            toolboxMessagesAdapter.MessageClicked += message => {
                AnalyticsEngine.Log(AnalyticsType.Group_Toolbox.Watch_Video, message.Name);
                listener?.OnPlayVideo(this, message);
            };
            toolboxMessagesAdapter.StudyGuideClicked += message => {
                AnalyticsEngine.Log(AnalyticsType.Group_Toolbox.Study_Guide, message.Name);
                // The study guide link is opened without the access token (false), unlike the
                // curriculum link below.
                listener?.OnOpenBrowser(this, message.DiscussionGuideURL, false);
            };

            // Links the tabs to the pager so that tapping a tab and swiping stay in step.
            tabLayout.SetupWithViewPager(viewPager);
            viewPager.Adapter = toolboxMessagesAdapter;
            // Swipes and tab taps both end in OnPageSelected, which updates the title.
            viewPager.AddOnPageChangeListener(this);

            // A null or empty list hides both the pager and the tabs; the title then keeps
            // whatever text the layout gives it.
            if (toolboxContent.ResourceList != null && toolboxContent.ResourceList.Any())
            {
                // Maps each resource entry onto the MobileAppMessage type the adapter shows, in
                // the same order. Message i is therefore page i, which OnPageSelected relies on.
                toolboxMessagesAdapter.Messages = toolboxContent.ResourceList.Select(x => {
                    return new MobileAppMessage {
                        Id = x.MessageId,
                        Name = x.MessageName,
                        Date = x.WeekendDate,
                        ImageURL = x.SeriesImageURL,
                        VideoURL = x.VideoURL,
                        DiscussionGuideURL = x.DiscussionGuideURL
                    };
                }).ToList();
                toolboxMessagesAdapter.NotifyDataSetChanged();
                // The pager starts on page 0, so that message's name seeds the title before any
                // page change.
                if (toolboxMessagesAdapter.Messages.Any())
                {
                    SetCurrentMessageTitle(toolboxMessagesAdapter.Messages[0].Name);
                }
            }
            else
            {
                viewPager.Visibility = ViewStates.Gone;
                tabLayout.Visibility = ViewStates.Gone;
            }

            // When board content exists, its frame views are shown and each field below is shown
            // or hidden on its own. When it is null, the else branch hides every board and video
            // view.
            if (toolboxContent.APBoardContent != null)
            {
                apBoardLayout.Visibility = ViewStates.Visible;
                apBoardLineGraphic.Visibility = ViewStates.Visible;
                apBoardGuideline.Visibility = ViewStates.Visible;
                apBoardBackground.Visibility = ViewStates.Visible;

                // The image URL and the name count as missing when null, empty or whitespace. The
                // summary, tip and video URL count as missing only when null or empty.
                if (!string.IsNullOrWhiteSpace(toolboxContent.APBoardContent.AssociatePastorImageURL))
                {
                    var glideHelper = new GlideHelper(requestManager);
                    glideHelper.LoadProfilePhoto(apBoardAssociatePastorImage, toolboxContent.APBoardContent.AssociatePastorImageURL);
                }
                else
                {
                    apBoardAssociatePastorImage.Visibility = ViewStates.Gone;
                }

                if (!string.IsNullOrWhiteSpace(toolboxContent.APBoardContent.AssociatePastorName))
                {
                    apBoardAssociatePastorName.Text = toolboxContent.APBoardContent.AssociatePastorName;
                }
                else
                {
                    apBoardAssociatePastorName.Visibility = ViewStates.Gone;
                }

                // A date left at default(DateTime), the value an unset DateTime holds, counts as
                // missing.
                if (toolboxContent.APBoardContent.Date != default(DateTime))
                {
                    apBoardDate.Text = DateHelper.FormattedDate(toolboxContent.APBoardContent.Date);
                }
                else
                {
                    apBoardDate.Visibility = ViewStates.Gone;
                }

                if (!string.IsNullOrEmpty(toolboxContent.APBoardContent.Summary))
                {
                    apBoardSummary.Text = toolboxContent.APBoardContent.Summary;
                }
                else
                {
                    apBoardSummary.Visibility = ViewStates.Gone;
                }

                if (!string.IsNullOrEmpty(toolboxContent.APBoardContent.TipOfTheWeek))
                {
                    apBoardTipOfTheWeek.Text = toolboxContent.APBoardContent.TipOfTheWeek;
                }
                else
                {
                    // The tip's heading view goes with its text, so the two hide together.
                    apBoardTipOfTheWeek.Visibility = ViewStates.Gone;
                    apBoardTipOfTheWeekText.Visibility = ViewStates.Gone;
                }

                // The whole video block depends on VideoURL alone. The thumbnail URL, video date
                // and name are used as given, even when empty.
                if (!string.IsNullOrEmpty(toolboxContent.APBoardContent.VideoURL))
                {
                    // Shows the background drawable until the center-cropped thumbnail has loaded.
                    var requestOptions = RequestOptions.CenterCropTransform().Placeholder(Resource.Drawable.background);
                    requestManager.Load(toolboxContent.APBoardContent.VideoThumbnailURL)
                        .Apply(requestOptions)
                        .Into(videoThumbnail);
                    videoDate.Text = DateHelper.FormattedDate(toolboxContent.APBoardContent.VideoDate);
                    videoName.Text = toolboxContent.APBoardContent.VideoName;
                    videoThumbnail.Click += delegate {
                        AnalyticsEngine.Log(AnalyticsType.Group_Toolbox.AP_Board_Video, toolboxContent.APBoardContent.VideoName);
                        // The host receives the video URL, the video name as title and the
                        // formatted video date as subtitle.
                        listener?.OnPlayAPBoardVideo(this, toolboxContent.APBoardContent.VideoURL, toolboxContent.APBoardContent.VideoName, DateHelper.FormattedDate(toolboxContent.APBoardContent.VideoDate));
                    };
                }
                else
                {
                    videoThumbnail.Visibility = ViewStates.Gone;
                    videoDate.Visibility = ViewStates.Gone;
                    videoName.Visibility = ViewStates.Gone;
                }
            }
            else
            {
                apBoardLayout.Visibility = ViewStates.Gone;
                apBoardLineGraphic.Visibility = ViewStates.Gone;
                apBoardGuideline.Visibility = ViewStates.Gone;
                apBoardBackground.Visibility = ViewStates.Gone;
                apBoardAssociatePastorImage.Visibility = ViewStates.Gone;
                apBoardAssociatePastorName.Visibility = ViewStates.Gone;
                apBoardDate.Visibility = ViewStates.Gone;
                apBoardSummary.Visibility = ViewStates.Gone;
                apBoardTipOfTheWeek.Visibility = ViewStates.Gone;
                apBoardTipOfTheWeekText.Visibility = ViewStates.Gone;
                videoThumbnail.Visibility = ViewStates.Gone;
                videoDate.Visibility = ViewStates.Gone;
                videoName.Visibility = ViewStates.Gone;
            }

            curriculum.Click += delegate {
                // Puts the group id into the query and asks the host to add the access token
                // (true).
                listener?.OnOpenBrowser(this, $"https://church.example/toolbox?GroupGuid={groupGuid}", true);
            };

            rightNow.Click += delegate {
                AnalyticsEngine.Log(AnalyticsType.Group_Toolbox.RightNow_Media, "");
                // Opens a fixed external page without the access token.
                listener?.OnOpenBrowser(this, "https://www.rightnowmedia.org/CustomLibrary/3979", false);
            };

            // Logs one view event each time the view is built, so building the view again logs
            // again.
            AnalyticsEngine.Log(AnalyticsType.Group_Toolbox.View, "");

            return rootView;
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);

            // A host that does not implement IListener leaves listener null, and every action
            // becomes a no-op.
            listener = context as IListener;
        }

        public override void OnDetach()
        {
            base.OnDetach();

            listener = null;
        }

        private void SetCurrentMessageTitle(string messageTitle)
        {
            currentMessageTitle.Text = messageTitle;
        }

        public void OnPageScrollStateChanged(int state)
        {
        }

        public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
        {
        }

        public void OnPageSelected(int position)
        {
            // position indexes the adapter's Messages list, which matches the pages one to one.
            SetCurrentMessageTitle(toolboxMessagesAdapter.Messages[position].Name);
        }
    }
}
