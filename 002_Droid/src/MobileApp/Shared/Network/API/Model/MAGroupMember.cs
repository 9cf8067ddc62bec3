namespace MobileApp.Shared.Network.API.Model
{
    /// <summary>
    /// The numbers match Droid.DTO.GroupRole, which the role is cast to.
    /// </summary>
    public enum MAGroupRole
    {
        AssociatePastor,
        Coach,
        AssistantCoach,
        Member
    }

    /// <summary>
    /// One entry of a group's roster.
    /// </summary>
    public class MAGroupMember
    {
        public string GroupMemberGuid { get; set; }
        public string Name { get; set; }
        public string ThumbnailPhotoURL { get; set; }
        public string PhoneNumberDigits { get; set; }
        public string Email { get; set; }
        public MAGroupRole Role { get; set; }
        public bool IsPending { get; set; }
    }
}
