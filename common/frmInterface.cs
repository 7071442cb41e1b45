/*
 * Supplies the SchoolAccounting implementations of MainPage's main-window and backup hooks, plus
 * static keyboard and help helpers for forms. ShowMainPage runs frmMain modally and reads its
 * winState only after it closes. CreateFullBackup confirms with the user, makes sure a backup
 * folder is stored in settings, asks BackupManager to write a timestamped zip, and returns the
 * file path. The result is an empty string when the user declines, and an exception is thrown when
 * the backup fails.
 */
using System;
using System.Windows.Forms;

namespace common
{

    class frmInterface :MainPage
    {
        public override void ShowMainPage()
        {
            SchoolAccounting.frmMain fm = new SchoolAccounting.frmMain();
            fm.ShowDialog();
            // Read after ShowDialog returns, so it holds the state frmMain had when it closed.
            winState = fm.winState;

        }

        public override string CreateFullBackup()
        {

            if (FarsiMSGBox.Show("آيا مي خواهيد از اطلاعات موجود، فايل پشتيبان تهيه نمائيد", "ايجاد فايل پشتيبان", FarsiMSGBoxButtons.YES_NO, FarsiMSGBoxDefaultButtons.YES) == DialogResult.Yes)
            {

                //  If BackupPath is not defined, configure it

                string strBackupPath = SchoolAccounting.Properties.Settings.Default.BackupPath;
                string strMessage = "";

                // An empty setting and a stored folder that no longer exists both lead to the
                // prompt.
                if ((SchoolAccounting.Properties.Settings.Default.BackupPath.Equals("")) ||
                    (!System.IO.Directory.Exists(SchoolAccounting.Properties.Settings.Default.BackupPath)))
                {
                    strMessage = "مسير ايجاد نسخه پشتيبان در سيستم تعريف نشده است";
                    strMessage += "\nآيا مي خواهيد هم اکنون اين مسير را جهت ايجاد نسخه پشتيبان تعيين کنيد؟";

                    if (FarsiMSGBox.Show(strMessage, "تعيين مسير پشتيبان", FarsiMSGBoxButtons.YES_NO, FarsiMSGBoxDefaultButtons.YES) == DialogResult.Yes)
                    {
                        System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog();
                        dlg.ShowNewFolderButton = true;
                        if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            SchoolAccounting.Properties.Settings.Default.BackupPath = dlg.SelectedPath;
                            SchoolAccounting.Properties.Settings.Default.Save();
                            strBackupPath = SchoolAccounting.Properties.Settings.Default.BackupPath;
                        }
                    }
                    else
                    {
                        // Declining to set a folder aborts with "", the same result as declining
                        // the backup itself.
                        return "";
                    }
                };

                // Built from the system name set in setInitialVariables plus current date and
                // time, so successive backups get distinct names unless they share the same
                // timestamp.
                string backupFileName = vars.systemName + "-" + System.DateTimeManager.GetNowDateLong() + "-" + System.DateTimeManager.GetNowTime();
                AccountingEngin.BackupManager backupManager = new AccountingEngin.BackupManager();
                // The current fiscal year id from settings is passed along with the folder and
                // file name.
                if (backupManager.CreateFullBackup(strBackupPath, backupFileName + ".zip", SchoolAccounting.Properties.Settings.Default.currentFiscalYearId))
                {
                    // On success the full path of the zip is returned to the caller.
                    return strBackupPath + "\\" + backupFileName + ".zip";
                }
                else
                {
                    // Failure is reported as an exception carrying BackupManager's errorTitle, not
                    // as a return value.
                    throw new Exception("خطا در ايجاد نسخه پشتيبان\n" + backupManager.errorTitle);
                }

            }
            else
                return "";


        }

        /// <summary>
        /// Intended to be called from a form's KeyDown handler with that form and the original
        /// sender.
        /// </summary>
        public static void HandleKeyDown(Form frm, Object sender, KeyEventArgs e)
        {
            string strKeyCode = e.KeyCode.ToString().ToUpper();
            // F1 is checked first, so F1 opens help whatever modifiers are held.
            if (strKeyCode.Equals("F1"))
            {
                ShowHelp(frm,sender);
            }
            else if (e.Shift) //Enter With Shift key
            {
                // Shift+Enter moves focus backwards like Shift+Tab.
                if (e.KeyValue == (int)Keys.Enter)
                {
                    // Shift-Enter  =  Tab-Shift
                    System.Windows.Forms.SendKeys.Send("+{Tab}");
                }

            }
            else
            {
                if (e.KeyValue == (int)Keys.Enter)
                {
                    try
                    {
                        // The cast only tests the sender's type: a Button passes and Enter is left
                        // to the button, while any other control throws and the catch sends Tab; a
                        // null sender casts without error, so no Tab is sent.
                        System.Windows.Forms.Button cmd = (System.Windows.Forms.Button)sender;
                    }
                    catch
                    {
                        System.Windows.Forms.SendKeys.Send("{Tab}");
                    }
                }
            }
        }

        /// <summary>
        /// Help is looked up by the form's Name, so renaming a form changes which help page opens.
        /// </summary>
        public static void ShowHelp(Form frm,Object sender)
        {
            try
            {
                frmHelp fh = new frmHelp(frm.Name);
                fh.Show();
            }
            catch (ErrorException ex)
            {
                // Both catches show the same "help not installed" message, so any failure creating
                // or showing frmHelp ends here instead of propagating.
                FarsiMSGBox.Show("فايل هاي راهنما نصب نشده اند");
            }
            catch (Exception ex)
            {
                FarsiMSGBox.Show("فايل هاي راهنما نصب نشده اند");
            }


        }
    }
}
