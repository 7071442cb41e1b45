using System;
using System.Drawing;
using System.Windows.Forms;

namespace StudentTeacherManagment
{
    /// <summary>
    /// چيدمان مشترک فرمهاي کوچک ورود اطلاعات دانش آموزان (برچسب در راست، کنترل در چپ، دکمه هاي تاييد و انصراف)
    /// </summary>
    internal static class STForms
    {
        /// <summary>
        /// برچسب و کنترل را در سطر y مي گذارد و y سطر بعد را برمي گرداند
        /// </summary>
        public static int AddRow(Form form, string title, Control control, int y)
        {
            Prepare(form);
            Label lbl = new Label();
            lbl.Text = title;
            lbl.AutoSize = false;
            lbl.Size = new Size(110, 24);
            lbl.TextAlign = ContentAlignment.MiddleRight;
            lbl.Location = new Point(form.ClientSize.Width - 122, y);
            control.Location = new Point(12, y);
            control.Size = new Size(form.ClientSize.Width - 140, Math.Max(control.Height, 24));
            form.Controls.Add(lbl);
            form.Controls.Add(control);
            return y + control.Height + 8;
        }

        public static void AddButtons(Form form, Button ok, Button cancel, int y)
        {
            Prepare(form);
            ok.Name = "btnOk";
            ok.Text = "تاييد";
            ok.Size = new Size(80, 28);
            ok.Location = new Point(form.ClientSize.Width - 92, y + 4);
            cancel.Name = "btnCancel";
            cancel.Text = "انصراف";
            cancel.Size = new Size(80, 28);
            cancel.Location = new Point(form.ClientSize.Width - 180, y + 4);
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Click += delegate { form.Close(); };
            form.Controls.Add(ok);
            form.Controls.Add(cancel);
            form.CancelButton = cancel;
            form.ClientSize = new Size(form.ClientSize.Width, y + 44);
        }

        private static void Prepare(Form form)
        {
            if (form.Tag != null) return;
            form.Tag = "st";
            form.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(178)));
            form.RightToLeft = RightToLeft.Yes;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.ClientSize = new Size(380, 100);
            form.KeyPreview = true;
            form.BackColor = Properties.Settings.Default.FormBackColor;
        }

        /// <summary>
        /// جدول ساده (DataGridView) راست به چپ؛ readOnly براي نمايش
        /// </summary>
        public static DataGridView Grid(string name, bool readOnly)
        {
            DataGridView dgv = new DataGridView();
            dgv.Name = name;
            dgv.ReadOnly = readOnly;
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.RowHeadersVisible = false;
            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgv.RightToLeft = RightToLeft.Yes;
            dgv.BackgroundColor = Color.White;
            return dgv;
        }

        /// <summary>
        /// دکمه کناري (سمت چپ، هم رديف دکمه هاي تاييد و انصراف)
        /// </summary>
        public static void AddSideButton(Form form, Button button, string name, string text, int width, int y, EventHandler click)
        {
            button.Name = name;
            button.Text = text;
            button.Size = new Size(width, 28);
            button.Location = new Point(12, y + 4);
            button.Click += click;
            form.Controls.Add(button);
        }

        /// <summary>
        /// شهريه دانش آموز در سال مالي جاري از روي تعرفه ها (CF.RepairStudentShahrie)
        /// </summary>
        public static void RepairShahrie(long studentId)
        {
            common.DBAccess db = common.commonFunction.getDB();
            CF.RepairStudentShahrie(db, CF.GetStudent(db, studentId, STVariables.FiscalYearId));
            db.Clear();
        }

        /// <summary>
        /// عنوان ستونهاي جدول ("کليد|عنوان|hidden,ro" در هر بند، جدا شده با ;)؛ پس از هر بار پر شدن جدول دوباره اعمال مي شود
        /// </summary>
        public static void Columns(DataGridView dgv, string spec)
        {
            EventHandler apply = delegate
            {
                foreach (string item in spec.Split(';'))
                {
                    string[] f = item.Split('|');
                    if (!dgv.Columns.Contains(f[0])) continue;
                    DataGridViewColumn c = dgv.Columns[f[0]];
                    c.HeaderText = f[1];
                    string flags = f.Length > 2 ? f[2] : "";
                    c.Visible = !flags.Contains("hidden");
                    c.ReadOnly = flags.Contains("ro");
                }
            };
            apply(dgv, EventArgs.Empty);
            dgv.DataBindingComplete += delegate { apply(dgv, EventArgs.Empty); };
        }

        /// <summary>
        /// فيلدهاي افزوده شده به db را در رديف سال مالي جاري دانش آموز (StudentFiscalYears) ثبت مي کند؛ رديف نباشد ساخته مي شود
        /// </summary>
        public static void SaveStudentYear(common.DBAccess db, long studentId)
        {
            db.SetTableName("StudentFiscalYears");
            db.SetCondition("(StudentId=@student)AND(FiscalYearId=@fiscalYear)");
            db.AddParameter("student", studentId);
            db.AddParameter("fiscalYear", STVariables.FiscalYearId);
            if (db.GetCount() == 0)
            {
                db.RemoveCondition();
                db.AddLong("StudentId", studentId);
                db.AddLong("FiscalYearId", STVariables.FiscalYearId);
                db.Insert();
            }
            else
                db.Update();
        }
    }
}
