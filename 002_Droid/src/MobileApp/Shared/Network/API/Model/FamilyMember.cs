namespace MobileApp.Shared.Network.API.Model
{
    /// <summary>
    /// Another member of a person's family. GroupMemberGuid is the key sent to
    /// Person/FamilyMember.
    /// </summary>
    public class FamilyMember
    {
        public string GroupMemberGuid { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string DisplayAge { get; set; }
        public string ThumbnailPhotoURL { get; set; }
        public bool IsChild { get; set; }
    }
}
