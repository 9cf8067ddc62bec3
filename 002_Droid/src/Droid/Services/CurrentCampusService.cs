/*
 * Bound Android service that reports which campus the device is on. Binding creates the fused
 * location client once and asks it for the last known location. That result arrives in OnSuccess
 * and is sent to ContentController.IsOnCampus. The answer updates CurrentCampusId and raises
 * CampusChanged when the id differs. Clients reach the service through the binder to read the id
 * or subscribe.
 */
using System;
using Android.App;
using Android.Content;
using Android.Gms.Location;
using Android.Gms.Tasks;
using Android.Locations;
using Android.OS;
using Android.Util;
using MobileApp.Shared.Network.API;

namespace Droid.Services
{
    [Service(Label = "CurrentCampusService")]
    public class CurrentCampusService : Service, IOnSuccessListener
    {
        private const string TAG = "CampusService";
        public delegate void CampusChangedEventHandler(int? campusId);
        public event CampusChangedEventHandler CampusChanged;

        private IBinder binder;
        private FusedLocationProviderClient fusedLocationClient;
        /// <summary>
        /// True from the first bind until OnDestroy. It gates UpdateCampusId, so a campus answer
        /// arriving after destruction is ignored.
        /// </summary>
        private bool isRunning;
        
        public override IBinder OnBind(Intent intent)
        {
            Log.Verbose(TAG, "OnBind()");
            
            //Get It Started
            if (fusedLocationClient == null)
            {
                // Only the first bind creates the client and requests a location; later binds
                // return the current state without a new lookup.
                fusedLocationClient = LocationServices.GetFusedLocationProviderClient(this);
                fusedLocationClient.GetLastLocation().AddOnSuccessListener(this);
            }

            isRunning = true;
            binder = new CurrentCampusServiceBinder(this);
            return binder;
        }

        public override void OnDestroy()
        {
            Log.Verbose(TAG, "OnDestroy()");
            
            base.OnDestroy();

            fusedLocationClient = null;
            isRunning = false;
        }

        public void OnSuccess(Java.Lang.Object o)
        {
            double? latitude = null;
            double? longitude = null;

            // The last location may be absent, for example before any fix. In that case nothing is
            // looked up and the id keeps its value.
            var location = o as Location;
            if (location != null)
            {
                longitude = location.Longitude;
                latitude = location.Latitude;
            }

            if (longitude != null && latitude != null)
            {
                // The API takes longitude before latitude.
                ContentController.IsOnCampus(longitude.Value, latitude.Value, (statusCode, responseEnum, campusId) =>
                {
                    switch (responseEnum)
                    {
                        case ContentController.IsOnCampusResponse.Success:
                            Log.Info(TAG, $"Currently on campus with ID {campusId}");
                            UpdateCampusId(campusId);
                            break;
                        
                        case ContentController.IsOnCampusResponse.NotOnCampus:
                            Log.Info(TAG, $"Currently not on campus");
                            UpdateCampusId(campusId);
                            break;
                        
                        // Error responses leave CurrentCampusId unchanged rather than clearing it.
                        default:
                            Log.Error(TAG, $"Error response: {responseEnum}");
                            break;
                    }
                });
            }
        }
        
        private void UpdateCampusId(int? campusId)
        {
            if (isRunning)
            {
                // The event is raised only on a change: 4 to 7 fires, 7 to 7 does not.
                if (CurrentCampusId != campusId)
                {
                    CurrentCampusId = campusId;
                    // With no handler subscribed the id is only stored; a client binding later
                    // reads CurrentCampusId.
                    CampusChanged?.Invoke(campusId);
                }
            }
        }

        public int? CurrentCampusId { get; private set; }
    }

    public class CurrentCampusServiceBinder : Binder
    {
        public CurrentCampusService Service { get; private set; }

        public CurrentCampusServiceBinder(CurrentCampusService service)
        {
            Service = service;
        }
    }
}
