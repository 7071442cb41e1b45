/*
 * Asks for a yes or no condition value with two radio buttons. The caller reads rdoYes or rdoNo
 * after OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ReaportGenerator
{
    /// <summary>
    /// انتخاب مقدار شرط يک فيلد بلي/خير
    /// </summary>
    public class frmSelectBoolean : frmDialog
    {
        public RadioButton rdoYes;
        public RadioButton rdoNo;

        public frmSelectBoolean() : base("انتخاب مقدار", 220, 60)
        {
            rdoYes = new RadioButton();
            rdoYes.Name = "rdoYes";
            rdoYes.Text = "بله";
            // Yes starts checked so one answer is always chosen. Both buttons share a parent, so
            // checking No clears Yes.
            rdoYes.Checked = true;
            rdoYes.Location = new Point(110, 20);
            rdoYes.Width = 90;
            rdoNo = new RadioButton();
            rdoNo.Name = "rdoNo";
            rdoNo.Text = "خير";
            rdoNo.Location = new Point(10, 20);
            rdoNo.Width = 90;
            this.Controls.Add(rdoYes);
            this.Controls.Add(rdoNo);
        }
    }
}
