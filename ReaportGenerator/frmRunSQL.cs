using System.Drawing;
using System.Windows.Forms;

namespace ReaportGenerator
{
    /// <summary>
    /// متن SQL گزارش (Ctrl+Alt+Shift+F10 در طراحي گزارش) براي ويرايش و اجرا؛ اجرا با تاييد
    /// </summary>
    public class frmRunSQL : frmDialog
    {
        public TextBox txtSQL;

        public frmRunSQL() : base("اجراي دستور SQL", 600, 300)
        {
            txtSQL = new TextBox();
            txtSQL.Name = "txtSQL";
            txtSQL.Multiline = true;
            txtSQL.ScrollBars = ScrollBars.Both;
            txtSQL.WordWrap = false;
            txtSQL.RightToLeft = RightToLeft.No;
            txtSQL.Font = new Font(FontFamily.GenericMonospace, 9F);
            txtSQL.Dock = DockStyle.Fill;
            this.Controls.Add(txtSQL);
            txtSQL.BringToFront();
            this.AcceptButton = null;
            btnOk.Text = "اجرا";
        }
    }
}
