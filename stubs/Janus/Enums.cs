// The enums of the grid stand-in, each with only the members this project's code names. Where a
// designer file casts a number instead of naming the member (for example
// `(Janus.Windows.GridEX.FilterMode)(2)`), the twin form that names it fixes the number.
// A value of 0 that no member names means "not set".
namespace Janus.Windows.GridEX
{
    public enum InheritableBoolean
    {
        True = 1,
        False = 2
    }

    public enum ColumnType
    {
        Text,
        ImageFail
    }

    public enum EditType
    {
        Default,
        NoEdit
    }

    public enum ColumnPrintMode
    {
        Default,
        IgnorMe
    }

    public enum AggregateFunction
    {
        Sum = 1
    }

    public enum FilterMode
    {
        Manual = 1,
        Automatic = 2
    }

    public enum FilterRowButtonStyle
    {
        ConditionOperatorDropDown = 3
    }

    public enum FilterRowUpdateMode
    {
        WhenValueChanges = 1
    }

    public enum GroupMode
    {
        Manual = 1
    }

    public enum HideSelection
    {
        Highlight = 1,
        HighlightInactive = 2
    }

    public enum VisualStyle
    {
        VS2005 = 1,
        Office2007 = 2,
        Office2010 = 3
    }

    public enum Office2007ColorScheme
    {
        Blue = 1
    }

    public enum SelectionMode
    {
        MultipleSelection = 1
    }

    public enum Appearance
    {
        Flat = 1,
        Highlight = 2,
        Object = 3
    }

    public enum BackgroundGradientMode
    {
        Vertical = 1
    }

    public enum TextAlignment
    {
        Center = 1,
        Far = 2
    }

    public enum TotalRowPosition
    {
        BottomFixed = 1
    }

    public enum BoundMode
    {
        Bound = 1
    }
}
