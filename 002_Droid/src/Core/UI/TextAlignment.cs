/*
 * Five text alignments, Left through Natural, numbered 0 to 4 in declared order.
 */
namespace Core.UI
{
    public enum TextAlignment
    {
        Left,
        Center,
        Right,
        Justified,
        Natural
    }
}
