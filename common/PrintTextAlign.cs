/*
 * Nine alignment positions, numbered 1 to 9 row by row from the top, each row ordered right,
 * center, left.
 */
namespace common
{
    public enum PrintTextAlign
    {
        RightTop = 1,
        CenterTop = 2,
        LeftTop = 3,
        RightMiddle = 4,
        CenterMiddle = 5,
        LeftMiddle = 6,
        RightBottom = 7,
        CenterBottom = 8,
        LeftBottom = 9
    }
}
