/*
 * Fixed combinations of border sides as plain values, not bit flags, so sides cannot be OR-ed
 * together.
 */
namespace common
{
    public enum PrintTextBorders
    {
        All=1,
        Top=2,
        Left=3,
        Right=4,
        Bottom=5,
        LeftRight=6,
        TopLeft=7,
        TopRight=8,
        TopBottom=9,
        BottomLeft=10,
        BottomRight=11,
        None=20
    }
}
