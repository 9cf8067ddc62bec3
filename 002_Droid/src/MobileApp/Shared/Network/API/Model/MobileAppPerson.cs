using System;
using System.Collections.Generic;

namespace MobileApp.Shared.Network.API.Model
{
    /// <summary>
    /// A person as the API sends it. A null step flag means the step is not tracked for them.
    /// Groups holds the groups the person belongs to, each marked with whether they lead it.
    /// </summary>
    public class MobileAppPerson
    {
        public string PrimaryAliasGuid { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string PhoneNumberDigits { get; set; }
        public DateTime? Birthdate { get; set; }
        public int? Age { get; set; }
        public string DisplayAge { get; set; }
        public string Street1 { get; set; }
        public string Street2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public int? CampusId { get; set; }
        public string PhotoURL { get; set; }
        public bool? IsBaptised { get; set; }
        public DateTime? BaptismDate { get; set; }
        public bool? IsWorshipping { get; set; }
        public bool? IsConnected { get; set; }
        public bool? IsServing { get; set; }
        public bool? IsGiving { get; set; }
        public bool? SharedStory { get; set; }
        public bool? IsCoaching { get; set; }
        public List<FamilyMember> FamilyMembers { get; set; }
        public List<MobileAppGroup> Groups { get; set; }
    }
}
