/*
 * Holds one person as shown in a group, built three ways: from JSON, from a group roster entry, or
 * from a full person record. Each source fills a different subset of properties and leaves the
 * rest null or false. Consumers therefore get partial data depending on where the member came
 * from.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MobileApp.Shared.Network.API.Model;
using Newtonsoft.Json;

namespace Droid.DTO
{
    public class GroupMember
    {
        /// <summary>
        /// Used by Newtonsoft.Json to rebuild a serialized member. It is the only constructor that
        /// sets every property at once.
        /// </summary>
        [JsonConstructor]
        public GroupMember(string groupMemberGuid, string primaryAliasGuid, string name, string photoUrl, string thumbnailPhotoUrl,
            string phoneNumber, string email, GroupRole role, bool pending, bool? isBaptized, bool? isWorshiping, bool? isConnected, 
            bool? isServing, bool? isGiving, bool? isSharing, DateTime? birthday, string address, List<GroupMemberFamilyMember> familyMembers)
        {
            GroupMemberGuid = groupMemberGuid;
            PrimaryAliasGuid = primaryAliasGuid;
            Name = name;
            PhotoUrl = photoUrl;
            ThumbnailPhotoUrl = thumbnailPhotoUrl;
            PhoneNumber = phoneNumber;
            Email = email;
            Role = role;
            Pending = pending;
            IsBaptized = isBaptized;
            IsWorshiping = isWorshiping;
            IsConnected = isConnected;
            IsServing = isServing;
            IsGiving = isGiving;
            IsSharing = isSharing;
            Birthday = birthday;
            Address = address;
            FamilyMembers = familyMembers;
        }

        /// <summary>
        /// Builds from a roster entry, filling identity, contact, role and pending state only.
        /// PrimaryAliasGuid, PhotoUrl, the status flags, Birthday, Address and FamilyMembers stay
        /// null.
        /// </summary>
        public GroupMember(MAGroupMember groupMember)
        {
            GroupMemberGuid = groupMember.GroupMemberGuid;
            Name = groupMember.Name;
            ThumbnailPhotoUrl = groupMember.ThumbnailPhotoURL;
            PhoneNumber = groupMember.PhoneNumberDigits;
            Email = groupMember.Email;
            // Role is cast by numeric value, so the API's role numbers and GroupRole's values must
            // line up.
            Role = (GroupRole)groupMember.Role;
            Pending = groupMember.IsPending;
        }

        public GroupMember(MobileAppPerson mobileAppPerson)
        {
            PrimaryAliasGuid = mobileAppPerson.PrimaryAliasGuid;
            // First and last name are joined with one space. A null part becomes empty, which
            // leaves a leading or trailing space.
            Name = mobileAppPerson.FirstName + " " + mobileAppPerson.LastName;
            PhotoUrl = mobileAppPerson.PhotoURL;
            PhoneNumber = mobileAppPerson.PhoneNumberDigits;
            Email = mobileAppPerson.Email;
            IsBaptized = mobileAppPerson.IsBaptised;
            IsWorshiping = mobileAppPerson.IsWorshipping;
            IsConnected = mobileAppPerson.IsConnected;
            IsServing = mobileAppPerson.IsServing;
            IsGiving = mobileAppPerson.IsGiving;
            IsSharing = mobileAppPerson.SharedStory;
            Birthday = mobileAppPerson.Birthdate;
            // Null or empty address parts are dropped before joining. For example, Street1 "A",
            // Street2 empty, City "B", State "C" and Zip empty give "A, B, C".
            Address = string.Join(", ", new []{mobileAppPerson.Street1, mobileAppPerson.Street2, 
                mobileAppPerson.City, mobileAppPerson.State, mobileAppPerson.Zip}.Where(x => !string.IsNullOrEmpty(x)));
            // A null family list becomes an empty list, so FamilyMembers is non-null for members
            // built here.
            FamilyMembers = mobileAppPerson.FamilyMembers?.Select(x => new GroupMemberFamilyMember(x)).ToList() ?? new List<GroupMemberFamilyMember>();
        }

        public string GroupMemberGuid { get; }
        
        public string PrimaryAliasGuid { get; }

        public string Name { get; }

        /// <summary>
        /// The only settable property, so a photo URL can be assigned after construction.
        /// </summary>
        public string PhotoUrl { get; set; }

        public string ThumbnailPhotoUrl { get; }

        public string PhoneNumber { get; }

        public string Email { get; }

        public GroupRole Role { get; }

        public bool Pending { get; }

        public bool? IsBaptized { get; }

        public bool? IsWorshiping { get; }

        public bool? IsConnected { get; }

        public bool? IsServing { get; }

        public bool? IsGiving { get; }

        public bool? IsSharing { get; }

        public DateTime? Birthday { get; }

        public string Address { get; }

        public List<GroupMemberFamilyMember> FamilyMembers { get; }
    }
}
