/*
 * One group as the API returns it: description, meeting time, address, coordinates, photos and
 * member list.
 */
using System.Collections.Generic;

namespace MobileApp.Shared.Network.API.Model
{
    /// <summary>
    /// A group the person belongs to. CanManage is true when the person leads it.
    /// </summary>
    public class MobileAppGroup
    {
        /// <summary>
        /// Kept as a string, not as System.Guid.
        /// </summary>
        public string Guid { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string MeetingTime { get; set; }
        public string Street { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        /// <summary>
        /// Non-nullable, so when left unset these read 0.
        /// </summary>
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double DistanceFromSource { get; set; }
        public string PhotoURL { get; set; }
        public string ThumbnailPhotoURL { get; set; }
        public bool KidFriendly { get; set; }
        public bool IsFull { get; set; }
        public bool CanManage { get; set; }
        /// <summary>
        /// May be null, since nothing here gives it a default.
        /// </summary>
        public IEnumerable<MAGroupMember> Members { get; set; }
    }
}
