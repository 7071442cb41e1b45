/*
 * Static Show overloads build a FarsiMSGBoxForm from a message, an optional caption and integer
 * button codes, show it modally and return its DialogResult. FarsiMSGBoxButtons and
 * FarsiMSGBoxDefaultButtons supply those codes.
 */
using System.Windows.Forms;


namespace common
{
    public class FarsiMSGBox
    {
        public FarsiMSGBox()
        {

        }

        public static DialogResult Show(string msg)
        {
            FarsiMSGBoxForm frmMSGBox = new FarsiMSGBoxForm(msg);
            return frmMSGBox.ShowDialog();
        }

        public static DialogResult Show(string msg, string caption)
        {
            FarsiMSGBoxForm frmMSGBox = new FarsiMSGBoxForm(msg, caption);
            return frmMSGBox.ShowDialog();
        }

        /// <summary>
        /// ButtonTypes takes a FarsiMSGBoxButtons value and DefaultButton a
        /// FarsiMSGBoxDefaultButtons value.
        /// </summary>
        public static DialogResult Show(string msg, string caption, int ButtonTypes, int DefaultButton)
        {
            FarsiMSGBoxForm frmMSGBox = new FarsiMSGBoxForm(msg, caption, ButtonTypes, DefaultButton);
            return frmMSGBox.ShowDialog();
        }

        public static DialogResult Show(string msg, int ButtonTypes, int DefaultButton)
        {
            FarsiMSGBoxForm frmMSGBox = new FarsiMSGBoxForm(msg, ButtonTypes, DefaultButton);
            return frmMSGBox.ShowDialog();
        }
    }
    public class FarsiMSGBoxButtons
    {
        public FarsiMSGBoxButtons()
        {

        }

        /// <summary>
        /// These are static fields that are not readonly, so any code can reassign them.
        /// </summary>
        public static int OK = 1;
        public static int OK_Cancel = 2;
        public static int YES_NO = 3;
        public static int YES_NO_CANCEL = 4;
    }

    public class FarsiMSGBoxDefaultButtons
    {
        public FarsiMSGBoxDefaultButtons()
        {

        }

        public static int OK = 1;
        public static int Cancel = 2;
        public static int YES = 3;
        public static int NO = 4;
    }
}
