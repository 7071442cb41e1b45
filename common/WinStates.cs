/*
 * Two-way outcome where Cancel is zero, so it is the default value.
 */
namespace common
{
    public enum WinStates
    {
        Cancel = 0,
        Next = 1
    }
}
