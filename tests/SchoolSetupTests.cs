using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AccountingEngin;
using common;
using SchoolAccounting.Properties;
using Xunit;

namespace SchoolAccounting.Tests
{
    /// <summary>
    /// The office's web services stand-in (tests/run.sh starts it on WEBSERVICES_PORT with the data
    /// folder WEBSERVICES_DATA): points the program's service URLs at it and puts the office's files.
    /// </summary>
    static class Office
    {
        public static string Data { get { return Environment.GetEnvironmentVariable("WEBSERVICES_DATA"); } }

        public static void Connect(string port = null)
        {
            port = port ?? Environment.GetEnvironmentVariable("WEBSERVICES_PORT") ?? "14361";
            Settings.Default["SchoolAccounting_obreno_AccountingWebService"] = "http://127.0.0.1:" + port + "/WebServices/AccountingWebService.asmx";
            Settings.Default["SchoolAccounting_obrenoProperty_PropertyWebService"] = "http://127.0.0.1:" + port + "/WebServices/PropertyWebService.asmx";
        }

        /// <summary>The school's folder at the office, with its internet password.</summary>
        public static string School(long orgId, string password)
        {
            string dir = Path.Combine(Data, orgId.ToString());
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "password"), password);
            return dir;
        }

        public static void Put(string relative, DataSet ds)
        {
            string file = Path.Combine(Data, relative);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllBytes(file, DataPacker.PackDataSet(ds));
        }

        public static DataTable Table(string name, params string[] columns)
        {
            DataTable t = new DataTable(name);
            foreach (string c in columns)
                t.Columns.Add(c);
            return t;
        }

        /// <summary>Answers the next message box with the button of that text (or closes it), keeping its text.</summary>
        public static Func<string> NextMessage(string button = null)
        {
            string text = null;
            TestUtil.OnForm<FarsiMSGBoxForm>(f =>
            {
                text = f.Controls.Find("textBox1", true)[0].Text;
                if (button == null) f.Close();
                else f.Controls.OfType<Button>().Single(b => b.Visible && b.Text == button).PerformClick();
            });
            return () => text;
        }
    }

    public class SchoolSetupTests
    {
        [Fact]
        public void UnreachableServiceAndUnknownSchoolComeBackAsErrorText()
        {
            Database.School();
            Office.School(4001, "secret");
            Office.Connect("1");
            SendAndRecieveManager man = new SendAndRecieveManager();
            Assert.Null(man.GetDocsFilesName("4001", "secret", 30));
            Assert.StartsWith("خطا در ارتباط با پايگاه اينترنتي", man.errorTitle);

            Office.Connect();
            Assert.Null(man.GetDocsFilesName("4001", "secret", 30));   // nothing waiting: no error
            Assert.Equal("", man.errorTitle);
            Assert.Null(man.GetBasicTableFileName("4001", "wrong"));
            Assert.Contains("کلمه عبور", man.errorTitle);
            Assert.Null(man.GetPropertiesFileName("4999", "x"));
            Assert.Contains("4999", man.errorTitle);
        }
    }
}
