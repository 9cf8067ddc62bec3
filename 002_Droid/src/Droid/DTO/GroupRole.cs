/*
 * Four group roles, numbered 0 to 3 in declared order.
 */
namespace Droid.DTO
{
    public enum GroupRole
    {
        AssociatePastor,
        Coach,
        AssistantCoach,
        Member
    }
}
