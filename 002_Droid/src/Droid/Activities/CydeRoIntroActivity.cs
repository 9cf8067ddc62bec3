/*
 * Checks whether a live Spanish translation is available and offers the start button accordingly.
 * OnCreate restores the saved answer. If there is none, it shows progress and starts
 * SpanishTranslationLiveTask, whose callback stores the result and redraws.
 * UpdateSpanishTranslationLiveState shows or hides the button from that nullable answer, and
 * developer mode always shows it. Starting opens CydeRoActivity with the "_S" channel suffix.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using System;
using System.Text;
using Droid.Task;
using MobileApp.Shared;
using MobileApp.Shared.Analytics;

namespace Droid.Activities
{
    /// <summary>
    /// Landing screen for the cydero deep link. It asks whether a translation is live before
    /// offering the start button.
    /// </summary>
    [Activity(Label = "CydeRoIntroActivity", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Exported = true)]
    [IntentFilter(new[] { Android.Content.Intent.ActionView }, Categories = new[] { Android.Content.Intent.CategoryBrowsable, Android.Content.Intent.CategoryDefault }, DataScheme = DeepLinks.DataScheme, DataHost = DeepLinks.CydeRo, AutoVerify = true )]
    public class CydeRoIntroActivity : BaseActivity
    {
        #region Member Variables

        SpanishTranslationLiveTask SpanishTranslationLiveTask;
        Button StartTranslation { get; set; }
        TextView TranslationLiveTextView { get; set; }
        // Null until the task answers or state is restored; null and false both count as not live.
        bool? SpanishTranslationLive { get; set; } = null;


        // The value is stored as the bool's text, "True" or "False", which Boolean.TryParse reads
        // back.
        string KEY_SPANISH_TRANSLATION_LIVE = "SPANISH_TRANSLATION_LIVE";
        #endregion Member Variables

        #region Base Android Lifecycle methods
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_cyderointro);

            TranslationLiveTextView = FindViewById<TextView>(Resource.Id.txtTranslationLive);

            FindViewById<ImageView>(Resource.Id.back_arrow).Click += delegate
            {
                OnBackPressed();
            };

            StartTranslation = FindViewById<Button>(Resource.Id.StartAudioTranslation);
            StartTranslation.Text = "Iniciar";

            StartTranslation.Click += delegate
            {
                OnStartClicked();
            };

            bool performNewServiceCall = true;

            if(savedInstanceState != null)
            {
                // restore state
                string spanishTranslationLiveString = savedInstanceState.GetString(KEY_SPANISH_TRANSLATION_LIVE);
                bool parsedSpanishTranslation;
                // A missing or unparsable entry leaves performNewServiceCall true, so the check
                // runs again as on a fresh start.
                if (!string.IsNullOrWhiteSpace(spanishTranslationLiveString) && Boolean.TryParse(spanishTranslationLiveString, out parsedSpanishTranslation))
                {
                    SpanishTranslationLive = parsedSpanishTranslation;
                    performNewServiceCall = false;
                    UpdateSpanishTranslationLiveState();
                }
            }

            if (performNewServiceCall)
            {
                ShowProgress();
                SpanishTranslationLiveTask = new SpanishTranslationLiveTask(this, OnSpanishTranslationLiveResult);
                SpanishTranslationLiveTask.Start();
            }

            // While the task is pending, SpanishTranslationLive is null. Outside developer mode,
            // the button stays invisible and the not-available text shows until the result
            // arrives.
            UpdateSpanishTranslationLiveState();

            /* Meta Log START
             -----------------------------------------------------*/
            AnalyticsEngine.Log(AnalyticsType.Audio_Translation.View, "");
            /*----------------------------------------------------
             Meta Log END */
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // Only a known answer is saved, so a recreation before the task returns asks again.
            if (SpanishTranslationLive.HasValue)
            {
                outState.PutString(KEY_SPANISH_TRANSLATION_LIVE, SpanishTranslationLive.ToString());
            }
        }
        #endregion Base Android Lifecycle methods

        #region Action Handlers
        private void OnSpanishTranslationLiveResult(bool spanishTranslationLive, bool success)
        {
            HideProgress();

            // On failure only the progress is hidden; SpanishTranslationLive stays null, so the
            // not-available text remains.
            if (success)
            {
                SpanishTranslationLive = spanishTranslationLive;
                UpdateSpanishTranslationLiveState();
            }
        }

        private void UpdateSpanishTranslationLiveState()
        {
            // Developer mode shows the button whatever the answer, with English text stating what
            // the check returned; null is reported as not live.
            if (MobileApp.Shared.Settings.Instance.DeveloperModeEnabled)
            {
                if (SpanishTranslationLive == true)
                {
                    TranslationLiveTextView.Text = $"API returned translation live, and enabled either way due to developer mode being on.";
                }
                else
                {
                    TranslationLiveTextView.Text = $"API returned translation IS NOT live, but enabled anyway due to developer mode being on.";
                }

                StartTranslation.Visibility = ViewStates.Visible;

                return;
            }

            if (SpanishTranslationLive == true)
            {
                StartTranslation.Visibility = ViewStates.Visible;
                TranslationLiveTextView.Text = "La traducción de audio en español está disponible para escuchar. Toque a continuación para empenzar a transmitir.";
            } else
            {
                // Invisible rather than Gone, so the button keeps its space in the layout.
                StartTranslation.Visibility = ViewStates.Invisible;
                TranslationLiveTextView.Text = "Actualmente no hay traducción en español. Por favor, vuelva más tarde.";
            }
        }

        private void OnStartClicked()
        {

            Intent intent = new Intent(this, typeof(CydeRoActivity));
            // Leaves the exact channel unset, so CydeRoActivity picks the first channel whose name
            // ends in "_S" and logs the Spanish event on connect.
            intent.PutExtra(CydeRoActivity.KEY_NO_CAMPUS_PAGE_CAMPUS_CHANNEL_SUFFIX, "_S");

            StartActivity(intent);
        }
        #endregion Action Handlers
    }
}
