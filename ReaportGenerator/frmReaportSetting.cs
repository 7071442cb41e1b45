/*
 * Holds the report options as public controls that the caller sets before showing the form and
 * reads after OK. The form adds no logic beyond layout. Labels and toggles sit in a right-hand
 * column at x 140. The two number boxes sit to the left of the count and percent radio buttons, at
 * the same heights as those buttons.
 */
using System.Drawing;
using System.Windows.Forms;
using common;

namespace ReaportGenerator
{
    /// <summary>
    /// تنظيمات گزارش: نمايش رکوردهاي تکراري (بدون آن DISTINCT)، همه رکوردها يا n رکورد اول (TOP n)
    /// يا n درصد اول (TOP n PERCENT)، و غير قابل تغيير شدن گزارش ذخيره شده
    /// </summary>
    public class frmReaportSetting : frmDialog
    {
        public CheckBox chkShowRepeatedRecord;
        public CheckBox chkUnChangeAbleReaport;
        public RadioButton rdoAll;
        public RadioButton rdoCount;
        public RadioButton rdoPercent;
        public NumberBox numCount;
        public NumberBox numPercent;

        public frmReaportSetting() : base("تنظيمات گزارش", 320, 150)
        {
            // Row tops step by 28 pixels from 10, one option per row.
            chkShowRepeatedRecord = Add(new CheckBox(), "chkShowRepeatedRecord", "نمايش رکوردهاي تکراري", 10);
            // All three radio buttons share the form as parent, so checking one clears the others.
            rdoAll = Add(new RadioButton(), "rdoAll", "نمايش همه رکوردها", 38);
            rdoCount = Add(new RadioButton(), "rdoCount", "تعداد رکورد اول", 66);
            rdoPercent = Add(new RadioButton(), "rdoPercent", "درصد اول رکوردها", 94);
            chkUnChangeAbleReaport = Add(new CheckBox(), "chkUnChangeAbleReaport", "گزارش قابل تغيير نباشد", 122);
            numCount = AddNumber("numCount", 66);
            numPercent = AddNumber("numPercent", 94);
        }

        /// <summary>
        /// Generic so that each caller gets back its own control type without a cast.
        /// </summary>
        private T Add<T>(T c, string name, string text, int top) where T : Control
        {
            c.Name = name;
            c.Text = text;
            c.Location = new Point(140, top);
            c.Width = 170;
            this.Controls.Add(c);
            return c;
        }

        /// <summary>
        /// Placed at x 20, left of the 140 column used by the option rows.
        /// </summary>
        private NumberBox AddNumber(string name, int top)
        {
            NumberBox n = new NumberBox();
            n.Name = name;
            n.Location = new Point(20, top);
            n.Width = 100;
            this.Controls.Add(n);
            return n;
        }
    }
}
