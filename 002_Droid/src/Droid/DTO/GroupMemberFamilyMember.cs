/*
 * Holds a family member's display name and relation, read from JSON or built from a FamilyMember
 * model. The model supplies only first and last name, leaving Relation null.
 */
using MobileApp.Shared.Network.API.Model;
using Newtonsoft.Json;

namespace Droid.DTO
{
    public class GroupMemberFamilyMember
    {
        [JsonConstructor]
        public GroupMemberFamilyMember(string name, string relation)
        {
            Name = name;
            Relation = relation;
        }

        public GroupMemberFamilyMember(FamilyMember familyMember)
        {
            Name = familyMember.FirstName + " " + familyMember.LastName;
        }

        public string Name { get; }

        public string Relation { get; }
    }
}
