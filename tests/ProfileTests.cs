/*
 * Drives the app's profile screens end to end through PhoneSession, which signs in against a
 * shared server whose Store the tests read back to check what was saved. Helpers create a
 * signed-in session, write a PNG of three coloured bands and report which band sits at an image's
 * centre. That lets a crop's position and size be checked from its output file alone. The tests
 * cover editing the profile and restarting, picking and cropping a photo, failures during upload
 * or save, the device-permission settings shortcuts, and the group, course and campus web pages.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Android.App;
using Android.Content;
using Android.Views;
using Droid.Activities;
using Droid.Util;
using MobileApp.Shared;
using SkiaSharp;

namespace Tests
{
    /// <summary>My profile: edit it, change the photo, device permissions, group finder and campus locations.</summary>
    [Collection("App")]
    public class ProfileTests
    {
        /// <summary>
        /// Folder under the phone's data directory where the crop screen writes final-image.jpg,
        /// read back by the crop theory.
        /// </summary>
        const string Pictures = "external/files/Pictures";

        /// <summary>
        /// Every account here is created with this same password, so this sign-in works for any
        /// email from PhoneSession.NewAccount.
        /// </summary>
        static PhoneSession SignedIn(string email)
        {
            var s = new PhoneSession();
            s.SignIn(email, "Secret123");
            return s;
        }

        /// <summary>A PNG in three bands of red, green and blue, across the longer side.</summary>
        static string Bands(int width, int height)
        {
            // A fresh GUID in the name keeps images from separate calls apart in the shared temp
            // folder.
            var path = Path.Combine(Path.GetTempPath(), $"bands-{Guid.NewGuid():N}.png");
            using var bitmap = new SKBitmap(width, height);
            for (int x = 0; x < width; x++)
                for (int y = 0; y < height; y++)
                    bitmap.SetPixel(x, y, new[] { SKColors.Red, SKColors.Lime, SKColors.Blue }[width >= height ? x * 3 / width : y * 3 / height]);
            using (var file = File.Create(path))
                bitmap.Encode(file, SKEncodedImageFormat.Png, 100);
            return path;
        }

        /// <summary>The band (0 red, 1 green, 2 blue) at the middle of an image file, and its width and height.</summary>
        static (int band, int width, int height) Middle(string path)
        {
            // The band is the index of the strongest channel at the centre pixel, so it survives
            // JPEG re-encoding and scaling while the centre stays inside one band. On a tie
            // Array.IndexOf picks the first channel.
            using var bitmap = SKBitmap.Decode(path);
            var c = bitmap.GetPixel(bitmap.Width / 2, bitmap.Height / 2);
            var channels = new[] { c.Red, c.Green, c.Blue };
            return (Array.IndexOf(channels, channels.Max()), bitmap.Width, bitmap.Height);
        }

        [Fact]
        public void EditProfile_IsSavedOnTheServerAndShownAfterARestart_ABadEmailIsRefused()
        {
            var email = PhoneSession.NewAccount("Secret123");
            var s = SignedIn(email);
            var p = s.Phone;
            p.StartActivity("EditProfileActivity");
            // Before any typing, the form shows the account's phone number formatted.
            Assert.Contains("phone EditText \"(217) 555-0100\"", s.Screen);
            // An email without a full domain disables Save. The valid email typed next enables it
            // again, since Save later reaches Home.
            p.Type("email", "grace@example");
            Assert.Contains("save_button TextView \"Save\" (disabled)", s.Screen);
            p.Type("email", email);
            p.Type("first_name", "Grace");
            p.Type("phone", "2175559876");
            p.Tap("birthday");
            p.Type("date", "1990-06-01");
            p.Back();
            p.Back();
            p.Tap("state");
            p.Tap("PA");
            p.Tap("campus");
            // Item index 2 in the campus list is the campus stored at Campuses[1], which the
            // server check below expects.
            p.Tap("item_label", 2);
            p.Type("street", "5 Elm Rd");
            p.Type("city", "Lancaster");
            p.Type("zip", "17601");
            p.Tap("save_button");
            Assert.StartsWith("[HomeActivity]", s.Screen);

            var person = PhoneSession.Server.Store.People.Single(x => x.Email == email);
            // The server must hold the phone as digits only, the birthday without a time, and the
            // Id of the second campus.
            Assert.Equal(("Grace", "2175559876", new DateTime(1990, 6, 1), "5 Elm Rd", "Lancaster", "PA", "17601", PhoneSession.Server.Store.Campuses[1].Id),
                (person.FirstName, person.PhoneNumberDigits, person.Birthdate.Value.Date, person.Street1, person.City, person.State, person.Zip, person.CampusId.Value));
            s.Dispose();
            // Building a session from the disposed one restarts the app on the same phone, so the
            // form shows what the app kept rather than the screen just left.
            using var again = new PhoneSession(s);
            again.Phone.StartActivity("EditProfileActivity");
            // After the restart the birthday appears as a month-name date and the phone is
            // formatted, though both were typed as digits.
            foreach (var field in new[] { "first_name EditText \"Grace\"", "birthday EditText \"June 01 1990\"", "phone EditText \"(217) 555-9876\"",
                "street EditText \"5 Elm Rd\"", "state TextInputEditText \"PA\"", $"campus EditText \"{PhoneSession.Server.Store.Campuses[1].Name}\"" })
                Assert.Contains(field, again.Screen);
        }

        [Fact]
        public void ChangeMyPhoto_APickedFileIsCroppedAndTheServerStoresIt()
        {
            var email = PhoneSession.NewAccount("Secret123");
            using var s = SignedIn(email);
            var p = s.Phone;
            p.StartActivity("EditProfileActivity");
            p.Tap("profile_image");
            p.Tap("button3");
            // Option button3 of the photo dialog opens the system document picker, limited to
            // images.
            Assert.StartsWith("[android.intent.action.OPEN_DOCUMENT type=image/*]", s.Screen);
            p.Pick(Bands(1500, 500));
            // The 1500 x 500 image is scaled to the 1080 screen width, giving 1080 x 360 and
            // keeping its 3:1 ratio.
            Assert.Contains("AspectScaledImageView image=bitmap 1080x360", s.Screen);
            p.Tap("button_save");
            p.Tap("button_save");

            var person = PhoneSession.Server.Store.People.Single(x => x.Email == email);
            // PhotoURL starts with ~/; dropping those two characters gives the file's path under
            // the server's data directory and under its base URL.
            Assert.StartsWith("~/files/photos/", person.PhotoURL);
            // The stored photo must be a 400-pixel square centred on the green band, the same
            // result the crop theory traces for this image.
            Assert.Equal((1, 400, 400), Middle(Path.Combine(PhoneSession.Server.Store.DataDir, person.PhotoURL.Substring(2))));
            Assert.Contains("profile_image ImageView image=" + PhoneSession.Server.BaseUrl + person.PhotoURL.Substring(2), s.Screen);
        }

        /// <summary>
        /// Recreated by a configuration change with the state picker open, the screen shows the picker again and a
        /// campus chosen afterwards reaches the form; a photo that cannot be opened, or a save that fails while another
        /// screen covers this one, is reported to the user.
        /// </summary>
        [Fact]
        public void EditProfile_Recreated_KeepsThePickerAndTakesTheCampus_AnUnreadablePhotoOrAFailureWhileCoveredIsShown()
        {
            using var s = SignedIn(PhoneSession.NewAccount("Secret123"));
            var p = s.Phone;
            p.StartActivity("EditProfileActivity");
            p.Tap("state");
            // Recreating with the state picker open must bring the picker back, because PA is
            // tapped in it afterwards.
            p.Recreate();
            p.Tap("PA");
            Assert.Contains("state TextInputEditText \"PA\"", s.Screen);
            Assert.DoesNotContain("[dialog]", s.Screen);
            p.Tap("campus");
            p.Tap("item_label", 2);
            Assert.Contains($"campus EditText \"{PhoneSession.Server.Store.Campuses[1].Name}\"", s.Screen);

            // The cropped photo's content is gone by the time the upload opens it.
            p.Run(() => ((ProfilePictureManager.IListener)p.TopActivity).OnPhotoReady(Android.Net.Uri.Parse("content://church.midaria.mobile.fileprovider/missing.jpg")));
            // The failed upload must end in a message dialog with the progress spinner removed.
            Assert.Contains("message TextView \"There was a problem using the selected picture. Please try again.\"", s.Screen);
            Assert.DoesNotContain("ProgressBar", s.Screen);
            // Option button1 dismisses that dialog before the save step.
            p.Tap("button1");

            // Save is tapped as another screen opens over this one, and the server cannot be reached.
            var closed = new TcpListener(IPAddress.Loopback, 0);
            // Starting and stopping a listener on port 0 yields a loopback port that nothing
            // listens on, so the save's request is refused.
            closed.Start();
            closed.Stop();
            Environment.SetEnvironmentVariable("MIDARIA_API_URL", $"http://127.0.0.1:{((IPEndPoint)closed.LocalEndpoint).Port}/");
            // The order matters: the variable is set before this Settings is created.
            _ = new Settings();
            p.Run(() =>
            {
                // Both steps run in one call, so Save is clicked while the permissions screen is
                // already being opened over the form.
                Application.Context.StartActivity(new Intent(Application.Context, typeof(DevicePermissionsActivity)).AddFlags(ActivityFlags.NewTask));
                p.Find<View>("save_button").PerformClick();
            });
            // Back returns to the profile form, where the failure must be reported even though it
            // happened while the form was covered.
            p.Back();
            Assert.Contains("message TextView \"There was a problem saving your profile. Please try again.\"", s.Screen);
            Assert.DoesNotContain("ProgressBar", s.Screen);
        }

        [Fact]
        public void DevicePermissions_EachEntryOpensItsSettings()
        {
            using var s = new PhoneSession();
            var p = s.Phone;
            p.StartActivity("DevicePermissionsActivity");
            foreach (var (button, intent) in new[] {
                ("btnDPLocation", "intent: android.settings.APPLICATION_DETAILS_SETTINGS package:church.midaria.mobile"),
                ("btnDPNotifications", "intent: android.settings.APP_NOTIFICATION_SETTINGS app_package=church.midaria.mobile app_uid=10123 android.provider.extra.APP_PACKAGE=church.midaria.mobile"),
                ("btnDPCamera", "intent: android.settings.APPLICATION_DETAILS_SETTINGS package:church.midaria.mobile") })
            {
                // Each entry asks first; button1 accepts, and exactly one settings intent must
                // follow. Location and camera both lead to the app's details page.
                p.Tap(button);
                p.Tap("button1");
                Assert.Equal(new[] { intent }, p.TakeOutput());
            }
        }

        [Fact]
        public void FindAGroupCourseOrCampus_ThePageLoadsWithItsParameters_APhoneLinkDials_BackLeaves()
        {
            var email = PhoneSession.NewAccount("Secret123");
            var person = PhoneSession.Server.Store.People.Single(x => x.Email == email);
            (person.Street1, person.City, person.State, person.Zip) = ("5 Elm Rd", "Lancaster", "PA", "17601-1234");
            using var s = SignedIn(email);
            var p = s.Phone;
            // An icon of the page that fails to load leaves the page shown.
            p.FailResource("https://files.example/filestore/MobileAppWebUI/groupfinderv2/icon.png");
            p.FailResource("https://campus-content.example/favicon.ico");
            foreach (var link in new[] { "midaria://findagroup", "midaria://findacourse" })
            {
                // Both links open the same group screen with the same URL; the d parameter may be
                // any number.
                p.Open(link);
                Assert.Matches(@"groupWebView WebView https://files.example/filestore/MobileAppWebUI/groupfinderv2/index.html\?d=[\d.]+&primaryAliasGuid=" +
                    person.PrimaryAliasGuid + "&street=5%20Elm%20Rd&city=Lancaster&state=PA&zip=17601\n", s.Screen);
                // A configuration change recreates the screen: it keeps one page, so back still leaves.
                p.Recreate();
                Assert.Contains("groupWebView WebView", s.Screen);
                p.Back();
                Assert.StartsWith("[HomeActivity]", s.Screen);
            }
            p.Open("midaria://findacampus");
            Assert.Matches(@"web_view WebView https://campus-content.example/filestore/MobileAppWebUI/campuslocations/index.html\?d=[\d.]+\n", s.Screen);
            // A tel: link inside the campus page goes to the dialer instead of loading in the
            // view.
            p.Link("tel:+12175550100");
            Assert.Contains("intent: android.intent.action.DIAL tel:+12175550100", p.TakeOutput());
            p.Back();
            Assert.StartsWith("[HomeActivity]", s.Screen);
        }

        /// <summary>
        /// The frame is as large as the image's shorter side on the screen (1080 x 1920), centred, and moves only
        /// within the image; a crop wider than 400 pixels is scaled down to 400.
        /// </summary>
        [Theory]
        [InlineData(1500, 500, 0, 1, 400)]
        [InlineData(100, 300, 0, 1, 100)]
        [InlineData(1500, 500, 2000, 2, 400)]
        public void Crop_TakesTheFramedSquareOfTheImage(int width, int height, int drag, int band, int size)
        {
            using var s = new PhoneSession();
            var p = s.Phone;
            // The crop screen is started directly with the file URI of a band image.
            p.Run(() => Application.Context.StartActivity(new Intent(Application.Context, typeof(ImageCropActivity)).AddFlags(ActivityFlags.NewTask)
                .PutExtra(ImageCropActivity.SOURCE_IMAGE_URI, new Uri(Bands(width, height)).AbsoluteUri)));
            p.Run(() =>
            {
                var canvas = p.TopActivity.FindViewById(Droid.Resource.Id.layout_canvas);
                canvas.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, 500, 900, MetaKeyStates.None));
                // The touch starts at (500, 900) and moves right by drag screen pixels.
                canvas.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Move, 500 + drag, 900, MetaKeyStates.None));
            });
            p.Tap("button_save");
            p.Tap("button_save");
            // For 1500 x 500 the image shows at 1080 x 360, so the frame is 360 on screen, 500 in
            // the image, scaled to 400 and centred at x = 750, green. A 2000 drag pins the frame
            // to the right edge, centre x = 1250, band 1250 x 3 / 1500 = 2, blue. For 100 x 300
            // the crop is a 100 square, left unscaled and centred at y = 150, band 1.
            Assert.Equal((band, size, size), Middle(Path.Combine(p.DataDir, Pictures, "final-image.jpg")));
        }
    }
}
