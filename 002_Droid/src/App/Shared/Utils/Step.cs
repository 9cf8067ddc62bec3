/*
 * Seven steps, with Baptism pinned to 0 and the rest counting up to 6 in declared order.
 */
namespace App.Shared.Utils
{
    public enum Step
    {
        Baptism = 0,
        Worship,
        Connect,
        Serve,
        Give,
        Share,
        Coach
    }
    
}
