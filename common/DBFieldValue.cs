/*
 * Pairs a database field name with its value; the constructor sets only these two, so IsObject
 * starts false.
 */
using System;
using System.Windows.Forms;
using FaDateControl;

namespace common
{
    public class DBFieldValue
    {
        public string field;
        public Object value;
        public bool IsObject;

        public DBFieldValue(string field, Object value)
        {
            this.field = field;
            this.value = value;
        }
    }
}
