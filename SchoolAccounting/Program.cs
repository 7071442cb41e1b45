using System;
using System.Windows.Forms;
using common;

namespace SchoolAccounting
{
    static class Program
    {
        /// <summary>
        /// شروع برنامه: متغيرهاي اوليه، تنظيمات اتصال به پايگاه داده، صفحه اصلي و پس از خروج، در صورت
        /// انتخاب، ايجاد نسخه پشتيبان
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            ProjectVariabless.setInitialVariables();
            new ConnectionManager(Common.Functions.filename).LoadSetting();
            // تنظيمات حسابداري؛ خطاي اتصال به پايگاه داده را فرم اصلي (CheckSchool) گزارش مي کند
            try { AccountingEngin.frmSetting.LoadSetting(); }
            catch (Exception) { }
            PrintFontClass.LoadFonts();
            StudentTeacherManagment.STVariables.docWorker = new StudentTeacherManagment.SchoolDocWorker();

            MainPage mainPage = new frmInterface();
            mainPage.ShowMainPage();
            if (mainPage.winState == (int)Common.ExitStates.OkWithBackup)
            {
                try
                {
                    string backupFile = mainPage.CreateFullBackup();
                    if (!backupFile.Equals(""))
                        FarsiMSGBox.Show("نسخه پشتيبان با موفقيت ايجاد گرديد\n" + backupFile);
                }
                catch (Exception ex)
                {
                    FarsiMSGBox.Show(ex.Message);
                }
            }
        }
    }
}
