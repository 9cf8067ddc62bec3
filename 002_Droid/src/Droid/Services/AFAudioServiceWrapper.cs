/*
 * Runs as an Android service that binds to AFAudioService, starts its audio subsystem and turns
 * its outgoing messages into a channel list for a listener. OnStartCommand binds, and
 * OnServiceConnected initialises the API and subscribes this class as a consumer on the main
 * thread. A ChannelsReceivedMsg rebuilds mChannels and, 500 ms later, sets ChannelsReady and
 * notifies mListener. When the last client unbinds during playback, the service goes foreground
 * with a notification whose close button sends DISCONNECT_ACTION back here. HackKillAFService
 * tears everything down and sets the static TerminatedService flag, after which start commands no
 * longer bind.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.Content;
using Android.App;
using Android.OS;
using Android.Net;
using AndroidX.Core.App;
using Android.Media;
using Android.Widget;
using Android.Content.PM;
using Com.Cydero.Afaudiolib.Bll.App;
using Com.Cydero.Afaudiolib.Dal;
using Java.Lang;
using Droid.Activities;
using Com.Cydero.Afaudiolib.Api;

namespace Droid.Services
{
    [Service(Label = "AFAudioServiceWrapper")]
    public class AFAudioServiceWrapper : Service, IServiceConnection, IO.Reactivex.Functions.IConsumer
    {
        /// <summary>
        /// Receives the channel list once channels have arrived and the 500 ms delay after them has
        /// passed.
        /// </summary>
        public interface IListener
        {
            void OnChannelsReady(List<Channel> channels);
        }

        /// <summary>
        /// Intent action sent by the notification's close button. OnStartCommand treats it as a
        /// request to tear down and stop.
        /// </summary>
        public const string DISCONNECT_ACTION = "Droid.Services.AFAudioServiceWrapper.DISCONNECT_ACTION";

        private const string NOTIFICATION_CHANNEL_ID = "CydeRoChannel";

        public const int ONGOING_NOTIFICATION_ID = 100;

        private NotificationManager mNotificationManager;

        private AFAudioService mAudioService;

        private Android.OS.Handler mHandler;

        /// <summary>
        /// True for three seconds after StartAudio starts playback; while it is set, StartAudio and
        /// DisconnectAudio do nothing.
        /// </summary>
        private bool mHackInputLocked;

        public List<Channel> mChannels;

        public bool ChannelsReady { get;  private set; }

        /// <summary>
        /// Static, so it outlives this instance. Once HackKillAFService sets it, nothing in this
        /// class clears it, and OnStartCommand stops binding to AFAudioService.
        /// </summary>
        public static bool TerminatedService { get; private set; }

        public override void OnCreate()
        {
            base.OnCreate();
            mNotificationManager = GetSystemService(NotificationService) as NotificationManager;
            // A handler on the main looper, so the delayed StartAudio and listener callbacks run
            // on the UI thread.
            mHandler = new Android.OS.Handler(Looper.MainLooper);
            mChannels = new List<Channel>();
            mHackInputLocked = false;
        }

        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            if (intent?.Action == DISCONNECT_ACTION)
            {
                HackKillAFService();
                StopSelf();
                return StartCommandResult.NotSticky;
            }

            // Binds only when not yet connected and not torn down before. Sticky asks the system
            // to restart the service if it is killed; NotSticky does not.
            if (mAudioService == null && !TerminatedService)
            {
                Intent audioIntent = new Intent(this, typeof(AFAudioService));
                BindService(audioIntent, this, Bind.AutoCreate);
                return StartCommandResult.Sticky;
            }
            else
            {
                return StartCommandResult.NotSticky;
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            HackKillAFService();
        }

        public override IBinder OnBind(Intent intent)
        {
            // A client has bound, so the foreground notification is removed; the same happens in
            // OnRebind.
            StopForeground(true);
            return new AFAudioServiceWrapperBinder(this);
        }

        public override void OnRebind(Intent intent)
        {
            base.OnRebind(intent);
            StopForeground(true);
        }

        public override bool OnUnbind(Intent intent)
        {
            // Goes foreground only when connected, with channels, and while audio plays, so
            // playback survives the UI unbinding. Returning true makes the system call OnRebind on
            // the next bind.
            if (mAudioService != null && mChannels.Count > 0 && IsAudioPlaying())
            {
                StartForeground(ONGOING_NOTIFICATION_ID, CreateNotification(IsAudioPlaying()));
            }

            return true;
        }

        private void HackKillAFService()
        {
            // Guarded by mAudioService, so repeated calls from OnDestroy, OnServiceDisconnected,
            // the wifi handler or DISCONNECT_ACTION tear down only once.
            if (mAudioService != null)
            {
                StopForeground(true);

                Intent audioIntent = new Intent(this, typeof(AFAudioService));

                // Hack Kill the IBinder
                UnbindService(this);
                StopService(audioIntent);

                mAudioService.Quit();

                // Clearing the context, the service reference, the channels and ChannelsReady
                // returns the wrapper to its unconnected state.
                AFAudioService.Api().AppContext = null;

                mAudioService = null;

                mChannels = new List<Channel>();

                ChannelsReady = false;

                TerminatedService = true;
            }
        }

        public void OnServiceConnected(Android.Content.ComponentName name, IBinder binder)
        {
            mAudioService = (binder as AFAudioService.AFAudioBinder).Service;


            // The app context is set before InitAudioSubsystem, and subscribers are attached
            // before StartAudio is posted 500 ms later, so messages produced once audio runs reach
            // Accept.
            AFAudioService.Api().AppContext = ApplicationContext;
            AFAudioService.Api().InitAudioSubsystem();
            mAudioService.HideNotifcations();
            AddSubscribers();
            mHandler.PostDelayed(() => 
            {
                AFAudioService.Api().StartAudio();
            }, 500);
            
        }

        public void OnServiceDisconnected(ComponentName name)
        {
            HackKillAFService();
            StopSelf();
        }

        private Notification CreateNotification(bool isPlaying)
        {
            CreateNotificationChannel();

            var notificationIntent = new Intent(this, typeof(CydeRoActivity));   

            // CancelCurrent replaces any earlier pending intent with request code 0. Immutable is
            // required for pending intents on Android 12 and later.
            PendingIntent contentIntent =
                    PendingIntent.GetActivity(
                    this,
                    0,
                    notificationIntent,
                    PendingIntentFlags.CancelCurrent | PendingIntentFlags.Immutable);

            RemoteViews customContentView = new RemoteViews(PackageName, Resource.Layout.CustomNotificationContentView);
            customContentView.SetTextViewText(Resource.Id.title, "Traducción al español en vivo");

            // Targets this service, so a tap on the close button arrives in OnStartCommand as
            // DISCONNECT_ACTION.
            PendingIntent disconnectIntent = PendingIntent.GetService(this, 0, CreateActionIntent(DISCONNECT_ACTION), PendingIntentFlags.Immutable);
            customContentView.SetOnClickPendingIntent(Resource.Id.closeButton, disconnectIntent);


            NotificationCompat.Builder builder = new NotificationCompat.Builder(this, NOTIFICATION_CHANNEL_ID)
               .SetSmallIcon(Resource.Drawable.notification)

               .SetContentIntent(contentIntent)
               .SetOnlyAlertOnce(true)
               .SetCustomContentView(customContentView)
               .SetStyle(new AndroidX.Media.App.NotificationCompat.DecoratedMediaCustomViewStyle() );
 
            return builder.Build();
        }

        private Intent CreateActionIntent(string action)
        {
            Intent intent = new Intent(this, typeof(AFAudioServiceWrapper));
            intent.SetAction(action);

            return intent;
        }

        private void CreateNotificationChannel()
        {
            // Notification channels exist only from Android 8.0 (API 26); on older versions
            // NotificationCompat ignores the channel id.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                NotificationChannel serviceChannel = new NotificationChannel(NOTIFICATION_CHANNEL_ID, "Foreground Service Channel", NotificationImportance.Default);

                // No sound, so notification updates for the ongoing service stay silent.
                serviceChannel.SetSound(null, null);

                mNotificationManager.CreateNotificationChannel(serviceChannel);
            }
        }


        public void AddSubscribers()
        {
            AFAudioService.Api().OutMsgs()
                .AsFlowable().ObserveOn(IO.Reactivex.Android.Schedulers.AndroidSchedulers.MainThread())
                .Subscribe(this);
        }

        /// <summary>
        /// Runs on the main thread for each outgoing API message. Only channel lists and wifi
        /// status are handled; anything else is ignored.
        /// </summary>
        void IO.Reactivex.Functions.IConsumer.Accept(Java.Lang.Object p0)
        {
            if (p0 is AfApi.ChannelsReceivedMsg)
                OnChannelsReceived(p0 as AfApi.ChannelsReceivedMsg);

            if (p0 is AfApi.WifiStatusMsg)
                OnWifiStatus(p0 as AfApi.WifiStatusMsg);
        }

        private void OnWifiStatus(AfApi.WifiStatusMsg wifiMsg)
        {
            // Losing wifi tears down the audio connection and stops the wrapper.
            if(wifiMsg.Connected == false)
            {
                HackKillAFService();
                StopSelf();
            }
        }

        private void OnChannelsReceived(AfApi.ChannelsReceivedMsg channelsMsg)
        {
            // Messages reporting no hosts are ignored, leaving the current channel list in place.
            if(channelsMsg.HostCount > 0 )
            {
                mChannels = new List<Channel>();
                // With APB support, every predefined channel is used. Otherwise entries are built
                // from the received count; three channels give (0, 1, "1"), (1, 2, "2") and (2, 3,
                // "3").
                if (channelsMsg.HasApbChannels)
                {
                    foreach (Channel channel in Channel.AllChannels)
                    {
                        mChannels.Add(channel);
                    }
                }
                else if (channelsMsg.Channels.Count > 0)  // Hand build channel count for the app backup completion when no host supports apb
                {
                    for (int i = 0; i < channelsMsg.Channels.Count; ++i)
                    {
                        Channel channel = new Channel(i, i + 1, Convert.ToString(i + 1));
                        mChannels.Add(channel);
                    }
                }

                // Audio stops once channels are known; ChannelsReady and the listener call follow
                // 500 ms later on the main thread.
                AFAudioService.Api().StopAudio();

                mHandler.PostDelayed(() =>
                {
                    ChannelsReady = true;
                    mListener?.OnChannelsReady(mChannels);
                }, 500);
            }
        }

        public bool IsAudioPlaying()
        {
            return AFAudioService.Api().IsAudioPlaying;
        }

        public IListener mListener;

        /// <summary>
        /// Sends the request as an inbound API message; GetCurrentChannelName reads the resulting
        /// channel back from the API.
        /// </summary>
        public void SetChannel(int channelIndex)
        {
            AFAudioService.Api().InMsgs().Send(new AfApi.SetChannelMsg(channelIndex));
        }

        public void StartAudio()
        {
            // Ignored while audio is already playing or during the three-second lock after a
            // start, so repeated taps start audio only once.
            if ((AFAudioService.Api().IsAudioPlaying == false) && (mHackInputLocked == false))
            {
                AFAudioService.Api().StartAudio();

                HackStartInputLockedTimer();
                return;
            }
        }

        public void DisconnectAudio()
        {
            // A disconnect is refused during the lock window that follows a start.
            if (mHackInputLocked == false)
            {
                HackKillAFService();
                StopSelf();
            }
        }

        private void HackStartInputLockedTimer()
        {
            mHackInputLocked = true;

            // System.Timers.Timer raises Elapsed on a thread-pool thread, not the main looper. The
            // handler stops and disposes the timer, so it fires only once.
            var timer = new System.Timers.Timer()
            {
                Interval = 3000,
                Enabled = true
            };
            timer.Elapsed += (sender, e) =>
            {
                timer.Stop();
                mHackInputLocked = false;
                timer.Dispose();
            };

            timer.Start();
        }

        public string GetCurrentChannelName()
        {
            // SingleOrDefault gives null when no channel matches the API's current index and
            // throws if more than one does. An empty string is returned for no match.
            Channel channel = (from c in mChannels where c.ChannelIndex == AFAudioService.Api().CurrentChannel select c).SingleOrDefault();

            if (channel != null)
                return channel.Name;
            else
                return "";
        }

    }

    /// <summary>
    /// Returned from OnBind so bound clients get the wrapper instance itself and can call its
    /// public methods.
    /// </summary>
    public class AFAudioServiceWrapperBinder : Binder
    {
        private readonly AFAudioServiceWrapper service;

        public AFAudioServiceWrapperBinder(AFAudioServiceWrapper service)
        {
            this.service = service;
        }

        public AFAudioServiceWrapper GetAFAudioServiceWrapper()
        {
            return service;
        }
    }

}
