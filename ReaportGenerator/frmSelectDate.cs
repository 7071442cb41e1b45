using System.Drawing;
using System.Windows.Forms;

namespace ReaportGenerator
{
    /// <summary>
    /// انتخاب مقدار شرط يک فيلد تاريخ؛ faDate1.GetDateLong() تاريخ yyyymmdd را مي دهد
    /// </summary>
    public class frmSelectDate : frmDialog
    {
        public System.FaDate faDate1;

        public frmSelectDate() : base("انتخاب تاريخ", 260, 60)
        {
            faDate1 = new System.FaDate();
            faDate1.Name = "faDate1";
            faDate1.Location = new Point(20, 18);
            this.Controls.Add(faDate1);
        }
    }
}
