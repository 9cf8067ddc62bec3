/*
 * Carries one group's details (location, meeting info, address, photos and member list) as
 * read-only properties. Instances come from JSON through the annotated constructor, or are copied
 * from a MobileAppGroup API model whose members are each converted to GroupMember. The empty
 * constructor leaves every property at its default.
 */
using System.Collections.Generic;
using System.Linq;
using MobileApp.Shared.Network.API.Model;
using Newtonsoft.Json;

namespace Droid.DTO
{
    public class Group
    {
        /// <summary>
        /// Newtonsoft.Json matches these parameters to JSON properties by name, so renaming a
        /// parameter changes which property feeds it. The properties have only getters, so
        /// deserialization can set them only through this constructor.
        /// </summary>
        [JsonConstructor]
        public Group(string guid, string name, string description, double latitude, double longitude,
            double distanceFromSource, string meetingTime, string street, string city, string state, string zip,
            string photoUrl, string thumbnailPhotoUrl, bool kidFriendly, bool isFull, List<GroupMember> groupMembers)
        {
            Guid = guid;
            Name = name;
            Description = description;
            Latitude = latitude;
            Longitude = longitude;
            DistanceFromSource = distanceFromSource;
            MeetingTime = meetingTime;
            Street = street;
            City = city;
            State = state;
            Zip = zip;
            PhotoUrl = photoUrl;
            ThumbnailPhotoUrl = thumbnailPhotoUrl;
            KidFriendly = kidFriendly;
            IsFull = isFull;
            GroupMembers = groupMembers;
        }

        public Group(MobileAppGroup group)
        {
            Guid = group.Guid;
            Name = group.Name;
            Description = group.Description;
            Latitude = group.Latitude;
            Longitude = group.Longitude;
            DistanceFromSource = group.DistanceFromSource;
            MeetingTime = group.MeetingTime;
            Street = group.Street;
            City = group.City;
            State = group.State;
            Zip = group.Zip;
            PhotoUrl = group.PhotoURL;
            ThumbnailPhotoUrl = group.ThumbnailPhotoURL;
            KidFriendly = group.KidFriendly;
            IsFull = group.IsFull;
            // Members is enumerated directly, so it must be non-null. Each entry becomes a
            // GroupMember through the MAGroupMember constructor, which fills only the fields that
            // type exposes.
            GroupMembers = group.Members.Select(x => new GroupMember(x)).ToList();
        }

        public Group()
        {
        }

        public string Guid { get; }

        public string Name { get; }

        public string Description { get; }

        public double Latitude { get; }

        public double Longitude { get; }

        public double DistanceFromSource { get; }

        public string MeetingTime { get; }

        public string Street { get; }

        public string City { get; }

        public string State { get; }

        public string Zip { get; }

        public string PhotoUrl { get; }

        public string ThumbnailPhotoUrl { get; }

        public bool KidFriendly { get; }

        public bool IsFull { get; }

        public List<GroupMember> GroupMembers { get; }
    }
}
