/*
 * Lists the installed printers, preselects the saved vars.PRINTER_NAME or else the first one, and
 * on OK saves the choice to settings and vars.PRINTER_NAME.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using common;

namespace AccountingEngin
{
    /// <summary>
    /// تنظيمات چاپ: انتخاب چاپگر از چاپگرهاي نصب شده. ثبت، آن را در تنظيمات (printerName) و
    /// vars.PRINTER_NAME مي گذارد؛ بدون چاپگر نصب شده پيام مي دهد و چيزي ثبت نمي شود
    /// </summary>
    public class frmPrinterSetting : Form
    {
        private ComboBox cmbPrinter;
        private Button btnOk;
        private Button btnCancel;

        public frmPrinterSetting()
        {
            InitializeComponent();
            foreach (string printer in PrinterSettings.InstalledPrinters)
                cmbPrinter.Items.Add(printer);
            cmbPrinter.SelectedItem = vars.PRINTER_NAME;
            // A saved name that is no longer installed leaves no selection, so the first printer
            // is chosen.
            if (cmbPrinter.SelectedIndex < 0 && cmbPrinter.Items.Count > 0)
                cmbPrinter.SelectedIndex = 0;
        }

        private void frmPrinterSetting_Shown(object sender, EventArgs e)
        {
            // Checked in Shown so the message appears over the form, which then closes; this also
            // keeps btnOk from running with no selection.
            if (cmbPrinter.Items.Count == 0)
            {
                FarsiMSGBox.Show("هيچ چاپگري نصب نشده است. براي انتخاب چاپگر ابتدا يک چاپگر نصب کنيد");
                this.Close();
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            SchoolAccounting.Properties.Settings.Default.printerName = cmbPrinter.SelectedItem.ToString();
            SchoolAccounting.Properties.Settings.Default.Save();
            vars.PRINTER_NAME = SchoolAccounting.Properties.Settings.Default.printerName;
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.cmbPrinter = new ComboBox();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            Label lbl = new Label();
            lbl.Text = "چاپگر";
            lbl.Location = new Point(290, 18);
            lbl.AutoSize = true;
            this.cmbPrinter.Name = "cmbPrinter";
            this.cmbPrinter.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPrinter.Location = new Point(10, 15);
            this.cmbPrinter.Width = 270;
            this.btnOk.Text = "ثبت";
            this.btnOk.Name = "btnOk";
            this.btnOk.Location = new Point(250, 55);
            this.btnOk.Click += new EventHandler(btnOk_Click);
            this.btnCancel.Text = "انصراف";
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Location = new Point(10, 55);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.Add(lbl);
            this.Controls.Add(this.cmbPrinter);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(178)));
            this.ClientSize = new Size(340, 90);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.RightToLeft = RightToLeft.Yes;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmPrinterSetting";
            this.Text = "تنظيمات چاپ";
            this.Shown += new EventHandler(frmPrinterSetting_Shown);
        }
    }
}
