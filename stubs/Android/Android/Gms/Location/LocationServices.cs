// Stand-in for Google Play services' fused location provider: the last known location is the position the phone
// reports (its `location LAT LON` command), none until it reports one.
using Android.Content;
using Android.Gms.Tasks;

namespace Android.Gms.Location
{
    public static class LocationServices
    {
        /// <summary>The position the phone reports (set by the phone).</summary>
        public static Android.Locations.Location PhoneLocation { get; set; }

        public static FusedLocationProviderClient GetFusedLocationProviderClient(Context context) => new FusedLocationProviderClient();
    }

    public class FusedLocationProviderClient : Java.Lang.Object
    {
        internal FusedLocationProviderClient()
        {
        }

        /// <summary>A task whose result is the phone's position at this moment (null when it has reported none).</summary>
        public Task GetLastLocation() => Task.FromResult(LocationServices.PhoneLocation);
    }
}
