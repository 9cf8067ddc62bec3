/*
 * Describes how each next step is shown for a person: which steps appear, whether each is done or
 * enabled, and the titles, icons, backgrounds, links and description text for its card. Visibility
 * and completion come from the person's nullable flags: null means the step does not apply, any
 * value means it does, and true means it is done. The action methods take completion and child
 * status as plain flags rather than reading the person, while the description methods also read
 * the baptism date. Step values outside the seven named steps fall to false or an empty string.
 */
using MobileApp.Shared.Network.API.Model;
using System.Collections.Generic;
using System.Linq;

namespace App.Shared.Utils
{
    public static class StepExtensions
    {

        /// <summary>
        /// All seven steps in display order; the child list is the same without Coach.
        /// </summary>
        public static Step[] NextSteps = { Step.Baptism, Step.Worship, Step.Connect, Step.Serve, Step.Give, Step.Share, Step.Coach };
        public static Step[] ChildNextSteps = { Step.Baptism, Step.Worship, Step.Connect, Step.Serve, Step.Give, Step.Share };

        /// <summary>
        /// Adds each step whose flag on the person is non-null, in NextSteps order, then appends
        /// Coach unconditionally, even when IsCoaching is null. Example: IsBaptised false, IsGiving
        /// null and every other flag set gives Baptism, Worship, Connect, Serve, Share, Coach.
        /// </summary>
        public static Step[] FilteredNextSteps(MobileAppPerson person) {
            List<Step> steps = new List<Step>();
            // A false flag still adds the step; only null leaves it out.
            if (person.IsBaptised != null) {
                steps.Add(Step.Baptism);
            }
            if (person.IsWorshipping != null) {
                steps.Add(Step.Worship);
            }
            if (person.IsConnected != null) {
                steps.Add(Step.Connect);
            }
            if (person.IsServing != null) {
                steps.Add(Step.Serve);
            }
            if (person.IsGiving != null) {
                steps.Add(Step.Give);
            }
            if (person.SharedStory != null) {
                steps.Add(Step.Share);
            }
            steps.Add(Step.Coach);
            return steps.ToArray();
        } 

        /// <summary>
        /// A null flag counts as not complete, so a step that does not apply reads the same as one
        /// not yet done; IsEnabled tells the two apart.
        /// </summary>
        public static bool IsComplete(this Step step, MobileAppPerson person) {
            return step switch {
                Step.Baptism => person.IsBaptised.GetValueOrDefault(),
                Step.Worship => person.IsWorshipping.GetValueOrDefault(),
                Step.Connect => person.IsConnected.GetValueOrDefault(),
                Step.Serve => person.IsServing.GetValueOrDefault(),
                Step.Give => person.IsGiving.GetValueOrDefault(),
                Step.Share => person.SharedStory.GetValueOrDefault(),
                Step.Coach => person.IsCoaching.GetValueOrDefault(),
                _ => false,
            };
        }

        /// <summary>
        /// Enabled means the flag has any value, true or false; this matches the filter in
        /// FilteredNextSteps except for Coach, which that method always includes.
        /// </summary>
        public static bool IsEnabled(this Step step, MobileAppPerson person)
        {
            return step switch
            {
                Step.Baptism => person.IsBaptised != null,
                Step.Worship => person.IsWorshipping != null,
                Step.Connect => person.IsConnected != null,
                Step.Serve => person.IsServing != null,
                Step.Give => person.IsGiving != null,
                Step.Share => person.SharedStory != null,
                Step.Coach => person.IsCoaching != null,
                _ => false,
            };
        }

        /// <summary>
        /// Upper-case card titles, one per step.
        /// </summary>
        public static string GetTitle(this Step step)
        {
            return step switch
            {
                Step.Baptism => "BAPTISM",
                Step.Worship => "WORSHIP",
                Step.Connect => "CONNECT",
                Step.Serve => "SERVE",
                Step.Give => "GIVE",
                Step.Share => "SHARE",
                Step.Coach => "COACH",
                _ => "",
            };
        }

        /// <summary>
        /// Only Coach depends on isChild, pointing a child toward serving instead of becoming a
        /// coach.
        /// </summary>
        public static string GetPrimaryActionTitle(this Step step, bool isChild) {
            return step switch
            {
                Step.Baptism => "LEARN MORE",
                Step.Worship => "LEARN MORE",
                Step.Connect => "FIND A GROUP",
                Step.Serve => "SERVING AT MIDARIA",
                Step.Give => "GIVE NOW",
                Step.Share => "SHARE YOUR STORY",
                Step.Coach => isChild ? "SERVING AT MIDARIA" : "BECOME A COACH",
                _ => "",
            };
        }

        /// <summary>
        /// Only an unfinished Give step has a second button label; every other case, including a
        /// completed Give, yields an empty string, matching GetSecondaryURL.
        /// </summary>
        public static string GetSecondaryActionTitle(this Step step, bool isComplete)
        {
            return step switch
            {
                Step.Give => isComplete ? "" : "LEARN MORE",
                _ => "",
            };
        }

        /// <summary>
        /// Asset names for the card icon, one per step.
        /// </summary>
        public static string GetIconImageName(this Step step)
        {
            return step switch
            {
                Step.Baptism => "icon-baptism",
                Step.Worship => "icon-worship",
                Step.Connect => "icon-connect",
                Step.Serve => "icon-serve",
                Step.Give => "icon-give",
                Step.Share => "icon-share",
                Step.Coach => "icon-coach",
                _ => "",
            };
        }

        /// <summary>
        /// Serve and Give stay available after completion; Baptism, Worship, Connect and Share drop
        /// their action once complete; Coach stays available for a child and otherwise only until
        /// complete. Example: a finished adult Coach step gives false, a finished child Coach step
        /// gives true.
        /// </summary>
        public static bool IsPimaryActionAvailable(this Step step, bool complete, bool isChild)
        {
            return step switch
            {
                Step.Coach => isChild || !complete,
                Step.Baptism => !complete,
                Step.Worship => !complete,
                Step.Connect => !complete,
                Step.Share => !complete,
                Step.Serve => true,
                Step.Give => true,
                _ => false
            };
        }

        /// <summary>
        /// Baptism, Worship and Connect use a custom app scheme, while the other steps use web
        /// addresses; Coach picks a serving page for a child and a coaching request form otherwise.
        /// </summary>
        public static string GetPrimaryURL(this Step step, bool isChild) {
            return step switch
            {
                Step.Baptism => "midaria://baptismdetail",
                Step.Worship => "midaria://findacampus",
                Step.Connect => "midaria://findagroup",
                Step.Serve => "https://congregation.example/get-involved/next-steps/serve",
                Step.Give => "https://pushpay.com/g/examplecongregation?r=fortnightly",
                Step.Share => "https://congregation.example/get-involved/next-steps/share-story",
                Step.Coach => isChild ? "https://congregation.example/serve" : "https://congregation.example/get-involved/next-steps/coach-request?Whattypeofcoaching=Become%20a%20Coach",
                _ => "",
            };
        }

        /// <summary>
        /// Only Give has a secondary link, pairing with the single secondary title.
        /// </summary>
        public static string GetSecondaryURL(this Step step)
        {
            return step switch
            {
                Step.Give => "https://congregation.example/get-involved/giving",
                _ => "",
            };
        }

        // Used to show the image backgrounds for members
        public static string GetBackgroundImageName(this Step step) {
            return step switch
            {
                Step.Baptism => "background_baptism",
                Step.Worship => "background-worship",
                Step.Connect => "background_connect",
                Step.Serve => "background_serve",
                Step.Give => "background_give",
                Step.Share => "background_share",
                Step.Coach => "background_coach",
                _ => "",
            };
        }

        // Used to show the image backgrounds for children
        public static string GetChildBackgroundImageName(this Step step) {
            return step switch
            {
                Step.Baptism => "child-baptism",
                Step.Worship => "child-worship",
                Step.Connect => "child-connect",
                Step.Serve => "child-serve",
                Step.Give => "child-give",
                Step.Share => "child-share",
                Step.Coach => "child-coach",
                _ => "",
            };
        }

        /// <summary>
        /// Baptism shows the congratulation with its date only when complete and BaptismDate has a
        /// value; a complete step without a date falls back to the invitation text.
        /// ToShortDateString formats by the current culture. Coach has one text whatever its
        /// completion.
        /// </summary>
        public static string GetChildDescriptionText(this Step step, bool isComplete, MobileAppPerson person) {
            return step switch
            {
                Step.Baptism => isComplete && person.BaptismDate.HasValue ? $"Congratulations! Your child took one of the most important steps in the life of a Christian on {person.BaptismDate.Value.ToShortDateString()}" : "If your child has made a commitment to Christ, baptism is the best way for them to express their faith and reflect their life change.",
                Step.Worship => isComplete ? "It's good to see your child at church! Thank you for encouraging them to come regularly. Remind them to invite a friend next week." : "Our exciting weekend programs for kids of all ages offer experiences you won't want your child to miss. Help them attend weekly and see how their faith grows..",
                Step.Connect => isComplete ? "Your child is in a group! Thank you for trusting our Coaches to lead a group that adds spiritual value to their life." : "Life was not meant to be lived alone. Your child can gather on the weekend with a Coach and friends to be challenged, encouraged, and developed in their faith.",
                Step.Serve => isComplete ? "Thank you for encouraging your child to impact the lives of others through serving." : "Serving others is a great way to help your child live out their faith and get involved at MIDARIA. They’ll experience first-hand the impact they can make!",
                Step.Give => isComplete ? "We’re grateful that your family gives regularly to support our mission of reaching others for Jesus Christ, both in the Valley and around the world." : "Giving is a biblical principle designed to teach us to trust God. When you give, you demonstrate your trust in Him.",
                Step.Share => isComplete ? "Your child has shared how God has changed their life. Continue to help them share their story with others! It just might be the encouragement that leads someone else to Christ." : "Your child has a story to share, and we want to help them tell it. Their story just might be the catalyst that will lead someone else to Christ.",
                Step.Coach => "As your child enters adulthood, coaching is a great way to disciple others and stretch their faith. Your child can prepare for this next step by serving others at MIDARIA.",
                _ => "",
            };
        }

        /// <summary>
        /// Same structure as the child text but addressed to the person; the same baptism date rule
        /// applies, and Coach here has separate complete and incomplete texts.
        /// </summary>
        public static string GetDescriptionText(this Step step, bool isComplete, MobileAppPerson person)
        {
                return step switch
            {
                Step.Baptism => isComplete && person.BaptismDate.HasValue ? $"Congratulations! You took one of the most important steps in the life of a Christian on {person.BaptismDate.Value.ToShortDateString()}" : "If you've made a commitment to Christ, baptism is the best way to express your faith and reflect your life change",
                Step.Worship => isComplete ? "It’s good to see you! Thank you for joining us regularly. Invite a friend next week." : "Our exciting weekend programs for all ages are experiences you won't want to miss. Join us weekly and see how your faith grows.",
                Step.Connect => isComplete ? "You’re in a group! It’s time to reach your community and impact it for the better." : "Life was not meant to be lived alone. Gather weekly with others to build a community and impact it for the better.",
                Step.Serve => isComplete ? "Thank you for the time that you invest into our ministries. We couldn’t do it without you!" : "Serving others is a great way to live out your faith and get involved in the MIDARIA community. Experience first-hand the impact you can make!",
                Step.Give => isComplete ? "Thank you for generously giving to support our mission to reach others for Jesus Christ, both in the Valley and around the world." : "Giving is a biblical principle designed to teach us to trust God daily for our provisions. When we give, we demonstrate our trust in Him.",
                Step.Share => isComplete ? "You’ve shared with us how God has changed your life; don’t stop there, share your story with others too. It just might be the encouragement that leads someone else to Christ." : "We each have a story, and we want to help you tell yours. Your story just might be the catalyst that will lead someone else to Christ.",
                Step.Coach => isComplete ? "Thank you for leading people through their Next Steps at MIDARIA. Do you know someone that would make a good Coach? Ask them to join you." : "MIDARIA Coaches are trained individuals within the church whose sole responsibility is to help you determine your Next Steps at MIDARIA",
                _ => "",
            };
        }
    }
}
