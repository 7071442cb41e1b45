/*
 * Enumerations for form placement, database kind and logged operations; alias members reuse
 * another member's value, so DatabaseType.MSSQL equals SqlServer, 3.
 */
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
    /// ConnectionManager stores these numeric values as "1", "2" and "3", so renumbering breaks
    /// saved settings files.
    /// </summary>
    public enum DatabaseType
    {
        Access = 1,
        SQLExpress = 2,
        SqlServer = 3,
        MSSql = SQLExpress, MSSql_Server = SqlServer, SQLServer = SqlServer, MSSQL = SqlServer, OleDB = Access
    }

    public enum EventLogOperation
    {
        Create=1,
        Edit=2,
        Delete=3,
        Print=4,
        Sort=5,
        SendRecieve=6,
        View=7,
        Insert = Create, insert = Create, InsertData = Create, Add = Create, Register = Create,
        edit = Edit, delete = Delete, print = Print, Access_To_Form = View, آماده_سازی_فایل_پشتیبان_گیری = SendRecieve
    }

}
