/*
 * Result of filing.getFileCode: table name, content hash text and row count as text.
 */
using System.Windows.Forms;
using FaDateControl;

namespace common
{
    public class createrdFileCode
    {
        public string tableName;
        public string code;
        public string count;
    }
}
