/*
 * Records, reads and clears rows of the EventsLog table, each call working through its own
 * DBAccess obtained from commonFunction.getDB. SaveEvent shortens over-long text, takes the next
 * ID from GetProperValue, inserts the row and then clears the accessor. getEvents runs a
 * parameterised condition and turns each result row into an EventsLogClass. ShowEventsLog opens
 * the viewer form.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace common
{
    /// <summary>
    /// Summary description for EventsLogManager.
    /// </summary>
    public class EventsLogManager
    {
        public static EventsLogClass SaveEvent(EventsLogClass eventlog)
        {
            // Text over the limit is cut and "..." is added, so a 60-character username is stored
            // as 48 characters; the title is cut at 240 and becomes 243.
            if (eventlog.username.Length > 45)
                eventlog.username = eventlog.username.Substring(0, 45) + "...";
            if (eventlog.tableName.Length > 45)
                eventlog.tableName = eventlog.tableName.Substring(0, 45) + "...";
            if (eventlog.title.Length > 240)
                eventlog.title = eventlog.title.Substring(0, 240) + "...";
            DBAccess log = commonFunction.getDB("EventsLog");
            // The new ID is written back into the passed object, so the caller receives the ID
            // that was stored. In SQLDB this is max(ID)+1, or 1 for an empty table.
            eventlog.ID = log.GetProperValue("ID");
            log.AddLong("ID", eventlog.ID);
            log.AddLong("issueDate", eventlog.issueDate);
            log.AddLong("issueTime", eventlog.issueTime);
            log.AddInteger("operation", (int)eventlog.operation);
            log.AddLong("pkId", eventlog.pkId);
            log.AddLong("Code", eventlog.Code);
            log.AddString("tableName", eventlog.tableName);
            log.AddString("title", eventlog.title);
            log.AddString("username", eventlog.username);
            log.Insert();
            // Clear runs after Insert so the accessor's parameters and connection are released.
            log.Clear();
            return eventlog;
        }

        /// <summary>
        /// values: مقادير @p0، @p1، ... در شرط cond
        /// </summary>
        public static EventsLogClass[] getEvents(string cond, params object[] values)
        {
            DBAccess log = commonFunction.getDB("EventsLog");
            log.SetCondition(cond);
            log.AddParameterList("p", values);
            DataSet logresult = log.GetDataSet();
            log.Clear();
            // No matching rows gives null, not an empty array, so callers must check for null.
            if (commonFunction.isDataSetEmpty(logresult)) return null;

            EventsLogClass[] logs = new EventsLogClass[logresult.Tables[0].Rows.Count];
            int index = 0;
            foreach (DataRow rs in logresult.Tables[0].Rows)
            {
                logs[index] = new EventsLogClass();
                // Every column goes through ToString before conversion. A NULL in a numeric column
                // becomes an empty string, and Convert then throws.
                logs[index].Code = Convert.ToInt64(rs["Code"].ToString());
                logs[index].ID = Convert.ToInt64(rs["ID"].ToString());
                logs[index].issueDate = Convert.ToInt64(rs["issueDate"].ToString());
                logs[index].issueTime = Convert.ToInt64(rs["issueTime"].ToString());
                logs[index].operation = (EventLogOperation)Convert.ToInt32(rs["operation"].ToString());
                logs[index].pkId = Convert.ToInt64(rs["pkId"].ToString());
                logs[index].tableName = rs["tableName"].ToString();
                logs[index].title = rs["title"].ToString();
                logs[index].username = rs["username"].ToString();
                index++;
            }
            return logs;
        }
        public static bool IsDeleteAble = false;
        public static void ClearEvents()
        {
            // No condition is set on this fresh accessor before Delete is called.
            DBAccess log = commonFunction.getDB("EventsLog");
            log.Delete();
        }

        public static void ShowEventsLog()
        {
            frmShowEvents frmEv = new frmShowEvents();
            // Show is modeless, so this call returns at once.
            frmEv.Show();
        }
    }
}
