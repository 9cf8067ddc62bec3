/*
 * Plays a live translated audio stream by driving AFAudioServiceWrapper through a service binding.
 * The channel to play arrives as either an exact channel name or a name suffix, read from the
 * launching intent or from saved state. It is matched against the service's mChannels when the
 * user taps connect. Both the service connection and OnChannelsReady funnel into UpdateUI, which
 * chooses between a terminated message, a searching spinner naming the wifi network, and a ready
 * state whose button label follows IsAudioPlaying. The static TerminatedService flag overrides
 * everything, including whether OnResume binds at all.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Com.Cydero.Afaudiolib.Dal;
using Com.Google.Android.Exoplayer2;
using Com.Google.Android.Exoplayer2.Source;
using Com.Google.Android.Exoplayer2.Source.Hls;
using Droid.Fragments;
using Droid.Services;
using MobileApp.Shared.Analytics;
using MobileApp.Shared.Network;
using MobileApp.Shared.Network.API;
using MobileApp.Shared.Network.API.Model;

using System.Collections.Generic;
using System.Linq;
using MobileApp.Shared;
using AndroidX.ViewPager.Widget;
using Object = Java.Lang.Object;

namespace Droid.Activities
{
    /// <summary>
    /// Screen for playing the live Spanish translation through the CydeRo service. It starts
    /// the service and binds to it on every resume and unbinds on every pause, so the service lives
    /// beyond this screen.
    /// </summary>
    [Activity(Label = "CydeRoActivity", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class CydeRoActivity : AndroidX.Fragment.App.FragmentActivity, IServiceConnection, AFAudioServiceWrapper.IListener
    {
        // General
        public const string KEY_CAMPUS_PAGE_CAMPUS_CHANNEL = "CAMPUS_PAGE_CAMPUS_CHANNEL";
        /// <summary>
        /// Both keys name the intent extras a caller sets and the bundle entries
        /// OnSaveInstanceState writes, so one name serves both a first launch and a recreation.
        /// </summary>
        public const string KEY_NO_CAMPUS_PAGE_CAMPUS_CHANNEL_SUFFIX = "NO_CAMPUS_PAGE_CAMPUS_CHANNEL_SUFFIX";
        /// <summary>
        /// Set in OnServiceConnected and cleared in OnPause and OnServiceDisconnected, so every use
        /// checks it for null. While it is set, its mListener points back at this activity.
        /// </summary>
        protected AFAudioServiceWrapper mAudioService;

        /// <summary>
        /// True from BindService in OnResume until UnbindService in OnPause, whether or not the
        /// service has connected meanwhile.
        /// </summary>
        protected bool mBound;

        /// <summary>
        /// Bound to the main looper, so the delayed StartAudio and UpdateUI calls posted through it
        /// run on the UI thread.
        /// </summary>
        protected Handler mUIHandler;

        protected TextView mStatusTextViewEs;

        protected Button mConnectDisconnectBtn;
        protected Button mAccessWifiSettingsBtn;

        protected ProgressBar mProgressBar;

        /// <summary>
        /// An exact channel name in mCampusPage_CampusChannel wins when set. Otherwise the first
        /// channel whose name ends with mNoCampusPage_CampusChannel_Suffix is chosen. Either value
        /// may be null.
        /// </summary>
        protected string mCampusPage_CampusChannel;
        protected string mNoCampusPage_CampusChannel_Suffix;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            
            if (savedInstanceState == null)
            {
                // GetStringExtra gives null for an absent extra, which the click handlers treat
                // the same as an unset value.
                mCampusPage_CampusChannel = Intent.GetStringExtra(KEY_CAMPUS_PAGE_CAMPUS_CHANNEL);
                mNoCampusPage_CampusChannel_Suffix = Intent.GetStringExtra(KEY_NO_CAMPUS_PAGE_CAMPUS_CHANNEL_SUFFIX);
            }
            else
            {
                mCampusPage_CampusChannel = savedInstanceState.GetString(KEY_CAMPUS_PAGE_CAMPUS_CHANNEL);
                mNoCampusPage_CampusChannel_Suffix = savedInstanceState.GetString(KEY_NO_CAMPUS_PAGE_CAMPUS_CHANNEL_SUFFIX);
            }
            SetContentView(Resource.Layout.activity_cydero);

            mUIHandler = new Handler(Looper.MainLooper);

            mStatusTextViewEs = FindViewById<TextView>(Resource.Id.cydeRoStatusTextView);


            mConnectDisconnectBtn = FindViewById<Button>(Resource.Id.cydeRoConnectDisconnectBtn);
            // Logs the Spanish event once when either value ends in "_S". The suffix is tested
            // first, so a match on both still logs once. Logging happens on every tap, including
            // one that stops playback, and the handler then toggles playback.
            mConnectDisconnectBtn.Click += delegate
            {
                /* Meta Log START
                -----------------------------------------------------*/
                if (!string.IsNullOrWhiteSpace(mNoCampusPage_CampusChannel_Suffix) && mNoCampusPage_CampusChannel_Suffix.EndsWith("_S"))
                {
                    //Spanish translation
                    AnalyticsEngine.Log(AnalyticsType.Audio_Translation.Spanish, "");
                }
                else if (!string.IsNullOrWhiteSpace(mCampusPage_CampusChannel) && mCampusPage_CampusChannel.EndsWith("_S"))
                {
                    //Spanish translation
                    AnalyticsEngine.Log(AnalyticsType.Audio_Translation.Spanish, "");
                }
                /*----------------------------------------------------
                Meta Log END */

                ConnectDisconnectClicked();
            };

            // Both buttons start hidden; UpdateUI sets their visibility once the service state is
            // known.
            mConnectDisconnectBtn.Visibility = ViewStates.Gone;

            mAccessWifiSettingsBtn = FindViewById<Button>(Resource.Id.cydeRoAccessWifiSettingsBtn);
            mAccessWifiSettingsBtn.Click += delegate
            {
                Intent intent = new Intent(Android.Provider.Settings.ActionWifiSettings);
                intent.AddFlags(ActivityFlags.NewTask);
                StartActivity(intent);
            };
            mAccessWifiSettingsBtn.Visibility = ViewStates.Gone;

            FindViewById<ImageView>(Resource.Id.back_arrow).Click += delegate
            {
                this.OnBackPressed();
            };
            mProgressBar = FindViewById<ProgressBar>(Resource.Id.progressBar);
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // Writes the two channel values so the restore branch in OnCreate gets them back after
            // a recreation.
            outState.PutString(KEY_CAMPUS_PAGE_CAMPUS_CHANNEL, mCampusPage_CampusChannel);
            outState.PutString(KEY_NO_CAMPUS_PAGE_CAMPUS_CHANNEL_SUFFIX, mNoCampusPage_CampusChannel_Suffix);
        }

        #region Base/Core Android Service Lifecycle Methods


        protected override void OnResume()
        {
            base.OnResume();

            // NOTE: Service will terminate after a given amount of time and we need to inform the user about it so they are aware
            if (AFAudioServiceWrapper.TerminatedService)
            {
                // NOTE: We don't need to show progress/in a loopish state, as it's already over

                UpdateUI();
            }
            else
            {
                Intent intent = new Intent(this, typeof(AFAudioServiceWrapper));
                StartService(intent);
                // Bind.None passes no auto-create flag, so the binding attaches to the instance
                // StartService has just started rather than creating one itself.
                BindService(intent, this, Bind.None);
                mBound = true;

                // mAudioService is still null here, because OnPause cleared it and the connection
                // callback arrives later. Unless TerminatedService is set, this shows the
                // searching state until OnServiceConnected refreshes it.
                UpdateUI();
            }
        }

        protected override void OnPause()
        {
            base.OnPause();

            if (mBound)
            {
                // Only the binding ends here, not the started service. The activity detaches
                // itself as listener and drops its reference, and the next OnResume binds again.
                UnbindService(this);
                mBound = false;
                if (mAudioService != null)
                    mAudioService.mListener = null;
                mAudioService = null;
            }
        }

        #endregion

        #region AFAudioServiceWrapper.IListener Implementation

        public void OnServiceConnected(ComponentName name, Android.OS.IBinder binder)
        {
            // The binder is cast to the wrapper's binder type to reach the service instance.
            // Registering as listener lets OnChannelsReady refresh the screen once channels load.
            mAudioService = (binder as AFAudioServiceWrapperBinder).GetAFAudioServiceWrapper();
            mAudioService.mListener = this;

            UpdateUI();
        }

        public void OnServiceDisconnected(ComponentName name)
        {
            // Only the reference is cleared; mBound stays true, so OnPause still calls
            // UnbindService.
            mAudioService = null;
        }

        public void OnChannelsReady(List<Channel> channels)
        {
            // Redraws from the service's own ChannelsReady and mChannels state.
            UpdateUI();
        }
        #endregion

        private void ConnectDisconnectClicked()
        {
            // Does nothing until the service is bound and has at least one channel. When audio is
            // idle it starts the chosen channel; otherwise it disconnects.
            if (mAudioService != null && mAudioService.mChannels.Count > 0)
            {
                if (!mAudioService.IsAudioPlaying())
                {
                    Intent intent = new Intent(this, typeof(ExoPlayerService));
                    // Sends ExoPlayerService its STOP action before this audio is started.
                    intent.SetAction("Droid.Services.ExoPlayerService.STOP_ACTION");
                    StartService(intent);

                    Channel channel = null;

                    
                    // With neither value set, or no matching channel, channel stays null, and the
                    // tap only stops the other player. Example: the suffix "_S" with channels
                    // "Main" and "Main_S" selects "Main_S".
                    if (!string.IsNullOrWhiteSpace(mCampusPage_CampusChannel))
                    {
                        channel = mAudioService.mChannels.Where(c => c.Name == mCampusPage_CampusChannel).FirstOrDefault();
                    }
                    else if (!string.IsNullOrWhiteSpace(mNoCampusPage_CampusChannel_Suffix))
                    {
                        channel = mAudioService.mChannels.Where(c => c.Name.EndsWith(mNoCampusPage_CampusChannel_Suffix)).FirstOrDefault();
                    }

                    if (channel != null)
                    {
                        // The selection is the sum of the two channel numbers; for example, a
                        // BaseChannel of 100 and an ApbChannel of 2 give 102.
                        int channelSelection = channel.BaseChannel + channel.ApbChannel;
                        mAudioService.SetChannel(channelSelection);

                        // Audio starts 500 ms after SetChannel, and the UI refreshes 500 ms after
                        // that, about 1 s after the click. That gives the service time to settle
                        // before IsAudioPlaying is read. The service is kept from the click, as
                        // OnPause may clear mAudioService meanwhile; the started service plays on.
                        AFAudioServiceWrapper audioService = mAudioService;
                        mUIHandler.PostDelayed(delegate
                        {

                            audioService.StartAudio();

                            mUIHandler.PostDelayed(delegate
                            {
                                UpdateUI();
                            }, 500);
                        }, 500);
                    }
                    

                }
                else
                {
                    // Refreshes 500 ms later with useFriendlyTerminatedMsg. That flag only changes
                    // the text if TerminatedService is set by then; otherwise the ready state
                    // shows "Iniciar" again.
                    mAudioService.DisconnectAudio();
                    mUIHandler.PostDelayed(delegate
                    {
                        UpdateUI(useFriendlyTerminatedMsg: true);
                    }, 500);
                }
            }
        }

        /// <summary>
        /// Branches are tested in order: TerminatedService first, then a missing service or
        /// channels not yet ready, then the ready state.
        /// </summary>
        private void UpdateUI(bool useFriendlyTerminatedMsg = false)
        {
            if (AFAudioServiceWrapper.TerminatedService)
            {
                HideProgress();

                // The thank-you text appears only after a stop from the button. A terminated
                // service found on resume gets the restart-the-app text instead.
                if (useFriendlyTerminatedMsg)
                {
                    mStatusTextViewEs.Text = $"Gracias por escuchar la traducción al español en vivo de nuestro servicio.";
                }
                else
                {
                    mStatusTextViewEs.Text = $"Reinicie la aplicación para escuchar la traducción al español en vivo de nuestro servicio.";
                }
                

                mConnectDisconnectBtn.Visibility = ViewStates.Gone;
                mConnectDisconnectBtn.Enabled = false;

                mAccessWifiSettingsBtn.Visibility = ViewStates.Gone;
                mAccessWifiSettingsBtn.Enabled = false;
            }
            else if (mAudioService == null || !mAudioService.ChannelsReady)
            {
                ShowProgress();
                mStatusTextViewEs.Text = $"Buscando la traducción al español en vivo de nuestro servicio. Por favor, asegúrese de estar conectado a nuestro Wifi gratuito \"{CydeRoConfig.RequiredWifiSSID}\".";
                
                mConnectDisconnectBtn.Visibility = ViewStates.Gone;
                mConnectDisconnectBtn.Enabled = false;

                mAccessWifiSettingsBtn.Visibility = ViewStates.Gone;
                mAccessWifiSettingsBtn.Enabled = false;
            }
            else if (mAudioService.ChannelsReady)
            {
                HideProgress();

                mConnectDisconnectBtn.Visibility = ViewStates.Visible;
                mConnectDisconnectBtn.Enabled = true;

                mAccessWifiSettingsBtn.Visibility = ViewStates.Gone;
                mAccessWifiSettingsBtn.Enabled = false;

                // The label matches what the next tap does: "Terminar" while audio plays,
                // "Iniciar" when idle.
                if (mAudioService.IsAudioPlaying())
                {
                    mStatusTextViewEs.Text = $"Estás escuchando la traducción al español en vivo de nuestro servicio.";
                    mConnectDisconnectBtn.Text = "Terminar";
                }
                else
                {
                    mStatusTextViewEs.Text = $"Listo para jugar la traducción al español en vivo de nuestro servicio.";
                    mConnectDisconnectBtn.Text = "Iniciar";
                }
            }
        }

        private void ShowProgress()
        {
            mProgressBar.Visibility = ViewStates.Visible;
        }

        private void HideProgress()
        {
            mProgressBar.Visibility = ViewStates.Gone;
        }
    }
}
