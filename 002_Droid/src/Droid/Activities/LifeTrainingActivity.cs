/*
 * Hosts three fragments in one container, moving from the topic list to a topic's detail and then
 * to a book's detail. Each step deeper is pushed onto the back stack. The activity serves as the
 * listener for all three fragments: back arrows pop the stack, and the back arrow on the topic
 * list finishes the activity. Resources that are not books, the talk-to-someone action and book
 * links open through view intents. Analytics are logged for the screen view, resource taps and the
 * talk-to-someone action.
 */
using System;
using Android.App;
using MobileApp.Shared.Analytics;
using MobileApp.Shared.Network.API.Model;
using Droid.Fragments;
using Android.Content;
using Android.OS;
using Droid.Util;
using AndroidX.AppCompat.App;
using Android.Content.PM;

namespace Droid.Activities
{
	[Activity(ScreenOrientation = ScreenOrientation.Portrait)]
	public class LifeTrainingActivity : BaseActivity, LifeTrainingTopicFragment.IListener, LifeTrainingTopicDetailFragment.IListener, LifeTrainingBookDetailFragment.IListener
	{
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			SetContentView(Resource.Layout.fragment_container);

			AnalyticsEngine.Log(AnalyticsType.Care_And_Support.View, "");

			// The topic list is added only on first creation. After recreation, the fragment
			// manager restores the current fragment and back stack.
			if (savedInstanceState == null)
				SupportFragmentManager.BeginTransaction().
				Replace(Resource.Id.fragment_container, LifeTrainingTopicFragment.NewInstance(),
				LifeTrainingTopicFragment.TAG).
				Commit();
		}
		public void OnTopicClicked(LifeTrainingTopicFragment fragment, LifeTrainingTopic topic)
		{
			SupportFragmentManager.BeginTransaction().
					Replace(Resource.Id.fragment_container, LifeTrainingTopicDetailFragment.NewInstance(topic), LifeTrainingTopicDetailFragment.TAG).
					AddToBackStack(LifeTrainingTopicDetailFragment.TAG).
					Commit();
		}

		public void OnBackArrowClicked(LifeTrainingTopicFragment fragment)
		{
			Finish();
		}

		public void OnResourceClicked(LifeTrainingTopicDetailFragment fragment, LifeTrainingResource resource)
		{
			AnalyticsEngine.Log(AnalyticsType.Care_And_Support.Resource, resource.Title);
			// Books get an in-app detail screen. Any other resource leaves this activity through
			// an intent.
			if (resource.IsBook)
			{
				SupportFragmentManager.BeginTransaction().
					 Replace(Resource.Id.fragment_container, LifeTrainingBookDetailFragment.NewInstance(resource), LifeTrainingBookDetailFragment.TAG).
					 AddToBackStack(LifeTrainingBookDetailFragment.TAG).
					 Commit();
				return;
			}
			// The factory can return null, in which case the tap does nothing.
			var intent = ActivityIntentFactory.FromUrl(this, resource.URL).
				CreateIntent(false, resource.LaunchesExternalBrowser);
			if (intent != null)
				StartActivity(intent);
		}
		public void OnBackArrowClicked(LifeTrainingTopicDetailFragment fragment)
		{
			// Popping returns to the topic list that the detail replaced.
			SupportFragmentManager.PopBackStack();
		}
		public void OnTalkToSomeoneClicked(LifeTrainingTopicDetailFragment fragment, string lifeTrainingTitle)
		{
			AnalyticsEngine.Log(AnalyticsType.Care_And_Support.Talk_To_Someone, lifeTrainingTitle);
			var intent = new Intent(Intent.ActionView);
			// This fixed page opens in whichever app handles view intents for web addresses.
			intent.SetData(Android.Net.Uri.Parse("https://church.example/ministries/adults/life-training/pastoral-care"));
			StartActivity(intent);
		}
		public void OnViewBookClicked(LifeTrainingBookDetailFragment fragment, LifeTrainingResource resource)
		{
			var intent = new Intent(Intent.ActionView);
			intent.SetData(Android.Net.Uri.Parse(resource.URL));
			StartActivity(intent);
		}

		public void OnBackArrowClicked(LifeTrainingBookDetailFragment fragment)
		{
			SupportFragmentManager.PopBackStack();
		}
	}
}
