/*
 * Names four corners, numbered zero to three in declared order.
 */
namespace mset
{
    public enum Corner
    {
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
    }
}
