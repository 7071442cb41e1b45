/*
 * Uploads an XML file as a byte array to a portal web service and turns the service's text reply
 * into a bool plus a message in ErrorTitle. Each of the three methods creates its own proxy, calls
 * one upload operation and runs the reply through the same checks. Only the exact reply "Ok"
 * yields true. A thrown exception, a null reply, a known failure reply or any other text yields
 * false with ErrorTitle set. ErrorTitle is shared by all three methods, so callers should read it
 * right after a false return, before the next call overwrites it.
 */
using System;

namespace StudentTeacherManagment
{
    public class SendReceiveManager
    {
        /// <summary>
        /// Starts empty, is emptied once a service call returns, and on each failure holds a
        /// message chosen by the checks below.
        /// </summary>
        public string ErrorTitle = "";

        public bool SendStudentsBill(string Username, int HashedPassword, long SchoolId, byte[] xmlFile)
        {
            StudentTeacherManagment.PortalReference.PortalWebService ps = new StudentTeacherManagment.PortalReference.PortalWebService();
            // An unreachable service (or a SOAP fault) ends in a message too, not in an exception.
            string Result;
            try
            {
                Result = ps.UploadStudentsBill(Username, HashedPassword, SchoolId, xmlFile);
            }
            catch (Exception ex)
            {
                // The message is a fixed text, a line break, then the exception's own message, so
                // the cause of the failure stays visible.
                ErrorTitle = "خطا در ارتباط با پايگاه اينترنتي" + Environment.NewLine + ex.Message;
                return false;
            }
            // This clears the text left by any earlier call; each branch below that returns false
            // sets ErrorTitle again.
            ErrorTitle = "";
            // The null check must come first, because calling Equals on a null Result would throw
            // a NullReferenceException outside the try block.
            if (Result == null)
            {
                ErrorTitle = "خطاي نامشخص";
                return false;
            }
            // The comparisons are exact and case-sensitive: a reply of "ok" or "Ok " matches none
            // of them and ends in the generic branch at the end.
            if (Result.Equals("Invalid Connection String"))
            {
                ErrorTitle = "تنظيمات مربوط به اتصال به بانک اطلاعاتي نامعتبر مي باشد";
                return false;
            }
            if (Result.Equals("Invalid User"))
            {
                ErrorTitle = "نام کاربر يا کلمه عبور نامعتبر مي باشد";
                return false;
            }
            if (Result.Equals("Ok"))
            {
                return true;
            }
            // Any unrecognised reply is appended after a generic prefix, so the caller still sees
            // the service's own text.
            ErrorTitle = "خطاي نامشخص:" + Result;
            return false;
        }

        /// <summary>
        /// Same flow as SendStudentsBill, but it calls UploadStudentsCheques.
        /// </summary>
        public bool SendStudentsCheques(string Username, int HashedPassword, long SchoolId, byte[] xmlFile)
        {
            StudentTeacherManagment.PortalReference.PortalWebService ps = new StudentTeacherManagment.PortalReference.PortalWebService();
            string Result;
            try
            {
                Result = ps.UploadStudentsCheques(Username, HashedPassword, SchoolId, xmlFile);
            }
            catch (Exception ex)
            {
                ErrorTitle = "خطا در ارتباط با پايگاه اينترنتي" + Environment.NewLine + ex.Message;
                return false;
            }
            ErrorTitle = "";
            if (Result == null)
            {
                ErrorTitle = "خطاي نامشخص";
                return false;
            }
            if (Result.Equals("Invalid Connection String"))
            {
                ErrorTitle = "تنظيمات مربوط به اتصال به بانک اطلاعاتي نامعتبر مي باشد";
                return false;
            }
            if (Result.Equals("Invalid User"))
            {
                ErrorTitle = "نام کاربر يا کلمه عبور نامعتبر مي باشد";
                return false;
            }
            if (Result.Equals("Ok"))
            {
                return true;
            }
            ErrorTitle = "خطاي نامشخص:" + Result;
            return false;
        }

        /// <summary>
        /// Same flow as SendStudentsBill, but it calls UploadEmployeesBill.
        /// </summary>
        public bool SendEmployeesBill(string Username, int HashedPassword, long SchoolId, byte[] xmlFile)
        {
            StudentTeacherManagment.PortalReference.PortalWebService ps = new StudentTeacherManagment.PortalReference.PortalWebService();
            string Result;
            try
            {
                Result = ps.UploadEmployeesBill(Username, HashedPassword, SchoolId, xmlFile);
            }
            catch (Exception ex)
            {
                ErrorTitle = "خطا در ارتباط با پايگاه اينترنتي" + Environment.NewLine + ex.Message;
                return false;
            }
            ErrorTitle = "";
            if (Result == null)
            {
                ErrorTitle = "خطاي نامشخص";
                return false;
            }
            if (Result.Equals("Invalid Connection String"))
            {
                ErrorTitle = "تنظيمات مربوط به اتصال به بانک اطلاعاتي نامعتبر مي باشد";
                return false;
            }
            if (Result.Equals("Invalid User"))
            {
                ErrorTitle = "نام کاربر يا کلمه عبور نامعتبر مي باشد";
                return false;
            }
            if (Result.Equals("Ok"))
            {
                return true;
            }
            ErrorTitle = "خطاي نامشخص:" + Result;
            return false;
        }
    }
}
