using System.Drawing;
using Android.Views;
using Android.Widget;
using BumpTech.GlideLib;
using Droid.Util;
using MobileApp.Shared.UI;

namespace Tests
{
    [Collection("App")]
    public class SharedUiTests
    {
        [Fact]
        public void AResultViewShowsItsTexts_ItsButtonRetries_AndHideRemovesThem()
        {
            using var s = new PhoneSession();
            var p = s.Phone;
            int retries = 0;
            UIResultView result = null;
            p.Run(() =>
            {
                result = new UIResultView(p.TopActivity.Window.DecorView, p.TopActivity, new RectangleF(0, 0, 320, 480), () => retries++);
                result.Hide();
            });
            Assert.DoesNotContain("Retry", s.Screen);

            p.Run(() => result.Show("Error", "There was a problem displaying this content. Please try again.", "Retry"));
            Assert.Contains("- TextView \"Error\"\n- TextView \"There was a problem displaying this content. Please try again.\"\n- Button \"Retry\"", s.Screen.Replace("\r", ""));
            p.Tap("Retry");
            Assert.Equal(1, retries);

            p.Run(result.Hide);
            Assert.DoesNotContain("Error", s.Screen);
        }

        [Fact]
        public void AProfilePhotoShowsItsAddress_OrThePlaceholderWhenThereIsNone()
        {
            using var s = new PhoneSession();
            var p = s.Phone;
            ImageView photo = null, none = null;
            p.Run(() =>
            {
                var root = (ViewGroup)p.TopActivity.Window.DecorView;
                root.AddView(photo = new ImageView(p.TopActivity) { Id = Droid.Resource.Id.profilePhoto });
                root.AddView(none = new ImageView(p.TopActivity) { Id = Droid.Resource.Id.profile_image });
                var glide = new GlideHelper(Glide.With(p.TopActivity));
                glide.LoadProfilePhoto(photo, "https://files.example/ana.jpg");
                glide.LoadProfilePhoto(none, null);
            });
            Assert.Contains("profilePhoto ImageView image=https://files.example/ana.jpg", s.Screen);
            Assert.Contains("profile_image ImageView image=@drawable/ic_group_member_placeholder", s.Screen);
        }
    }
}
