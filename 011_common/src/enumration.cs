using System.Windows.Forms;
namespace common
{
    public enum FormHorizontalPositions
    {
        Left = 1,
        Right = 2
    }

    public enum FormVerticalPositions
    {
        Top = 1,
        Bottom = 2
    }

    /// <summary>
    /// These values are saved as "1"–"3" in the settings file and cast back on load, so they must
    /// stay unchanged.
    /// </summary>
    public enum DatabaseType
    {
        Access = 1,
        SQLExpress = 2,
        SqlServer = 3
    }

    public enum EventLogOperation
    {
        Create=1,
        Edit=2,
        Delete=3,
        Print=4,
        Sort=5,
        SendRecieve=6,
        View=7
    }

}
