/*
 * Shows one student cheque with its owner's details as read-only fields, and lets the user record
 * or clear the date the cheque was handed back. The constructor stores the cheque id and loads the
 * data from a join of Student and StudentCheques. btnOk checks the date, saves it and has
 * docWorker create a return document. btnDelete nulls the date and docId3, then deletes the linked
 * document if its id was positive. Both set winState to NEXT_STATE before closing.
 */
using common;
using StudentTeacherManagment.Properties;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace StudentTeacherManagment
{
	public class frmStudentChequesReturnBack : DockContent
	{
		private IContainer components;

		private PrintPreviewDialog printPreviewDialog1;

		private Button button8;

		private ImageList imageList1;

		private GroupBox groupBox2;

		private Button btnOk;

		private GroupBox groupBox1;

		private TextBox Father;

		private Label label4;

		private TextBox LastName;

		private Label label3;

		private NumberBox ID;

		private TextBox FirstName;

		private Label label2;

		private Label label1;

		private NumberBox Amount;

		private TextBox SerialNo;

		private Label label7;

		private Label label8;

		private Label label5;

		private FaDate ReturnBackDate;

		private Button btnDelete;

		/// <summary>
		/// The caller reads this after the form closes; it stays CANCEL_STATE unless a save or
		/// delete finishes.
		/// </summary>
		public int winState = vars.CANCEL_STATE;

		/// <summary>
		/// Stays -1 until the constructor sets it, and every query here filters on it.
		/// </summary>
		private long ChequeId = -1L;

		public frmStudentChequesReturnBack(long ChequeId)
		{
			this.InitializeComponent();
			// Must be set before LoadData, whose condition is built from it.
			this.ChequeId = ChequeId;
			this.LoadData();
		}

		private void LoadData()
		{
			DBAccess dbaccess = commonFunction.getDB();
			dbaccess.SelectSql = "SELECT Student.FirstName, Student.LastName, Student.Father, StudentCheques.*  FROM Student INNER JOIN StudentCheques ON Student.ID = StudentCheques.StudentId ";
			// The column is qualified as StudentCheques.ID because the join also uses Student.ID.
			dbaccess.SetCondition("StudentCheques.ID=" + this.ChequeId);
			this.ID.Value = dbaccess.GetLong("StudentId");
			this.FirstName.Text = dbaccess.GetString("FirstName");
			this.LastName.Text = dbaccess.GetString("LastName");
			this.Father.Text = dbaccess.GetString("Father");
			this.Amount.Value = dbaccess.GetLong("Amount");
			this.SerialNo.Text = dbaccess.GetString("SerialNo");
			// Assumes the cheque row exists; Rows[0] throws if ChequeId matches nothing.
			DataRow dataRow = dbaccess.GetDataSet().Tables[0].Rows[0];
			// An unreturned cheque has a DBNull return date, whose text is empty, so the date
			// field is left unset.
			if (dataRow["ReturnBackDate"] != null && !dataRow["ReturnBackDate"].ToString().Equals(""))
			{
				// The stored date is a number, so the cell's text is converted to long for
				// SetDate.
				this.ReturnBackDate.SetDate(Convert.ToInt64(dataRow["ReturnBackDate"].ToString()));
			}
		}

		private void frmDocs_Load(object sender, EventArgs e)
		{
		}

		private void button8_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		private void frmPersons_KeyDown(object sender, KeyEventArgs e)
		{
			e.KeyCode.ToString().ToUpper();
			// KeyPreview is turned on in InitializeComponent, so this handler sees keys before the
			// focused control does.
			CF.HandleKeyDown(this, sender, e);
		}

		private bool IsDataEntryValid()
		{
			// Only the date is checked, since every other field is read-only.
			if (!this.ReturnBackDate.IsValidDate())
			{
				// Focus moves to the date so the user can correct it right away.
				this.ReturnBackDate.Focus();
				Common.frmShowShortMessage.ShowMessage(Common.ShortMessageFormSize.MEDIUM, this.btnOk, "تاريخ پس دادن معتبر نمي باشد", true);
				return false;
			}
			return true;
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			if (!this.IsDataEntryValid())
			{
				return;
			}
			// The single-table accessor is used here for the update, unlike the join query in
			// LoadData.
			DBAccess dbaccess = commonFunction.getDB("StudentCheques");
			dbaccess.SetCondition("ID=" + this.ChequeId);
			// The date is saved first, then the document is built from the cheque id alone.
			dbaccess.AddLong("ReturnBackDate", this.ReturnBackDate.GetDateLong());
			dbaccess.Update();
			STVariables.docWorker.CreateStudentChequeReturnBackDoc(this.ChequeId);
			// Tells the caller data changed; closing with button8 leaves CANCEL_STATE.
			this.winState = vars.NEXT_STATE;
			base.Close();
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			DBAccess dbaccess = commonFunction.getDB("StudentCheques");
			dbaccess.SetCondition("ID=" + this.ChequeId);
			// The row is read before the update clears docId3, so the old document id is still on
			// hand for deletion below.
			DataRow dataRow = dbaccess.GetDataSet().Tables[0].Rows[0];
			// Clearing both fields undoes what btnOk recorded, so the cheque reads as not returned
			// again.
			dbaccess.AddNull("ReturnBackDate");
			dbaccess.AddNull("docId3");
			dbaccess.Update();
			long num = -1L;
			// A DBNull docId3 gives an empty string here, so num stays -1 and no document is
			// deleted.
			if (dataRow["docId3"] != null && !dataRow["docId3"].ToString().Equals(""))
			{
				num = Convert.ToInt64(dataRow["docId3"].ToString());
			}
			// The check skips the -1 default as well as a stored zero.
			if (num > 0L)
			{
				STVariables.docWorker.DeleteDoc(num);
			}
			this.winState = vars.NEXT_STATE;
			base.Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Every student and cheque field is ReadOnly, leaving ReturnBackDate the only editable
		/// input. button8 is the CancelButton, so Escape closes through it and keeps CANCEL_STATE.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmStudentChequesReturnBack));
			this.printPreviewDialog1 = new PrintPreviewDialog();
			this.imageList1 = new ImageList(this.components);
			this.groupBox2 = new GroupBox();
			this.Amount = new NumberBox();
			this.SerialNo = new TextBox();
			this.label7 = new Label();
			this.label8 = new Label();
			this.label5 = new Label();
			this.ReturnBackDate = new FaDate();
			this.btnOk = new Button();
			this.button8 = new Button();
			this.groupBox1 = new GroupBox();
			this.Father = new TextBox();
			this.label4 = new Label();
			this.LastName = new TextBox();
			this.label3 = new Label();
			this.ID = new NumberBox();
			this.FirstName = new TextBox();
			this.label2 = new Label();
			this.label1 = new Label();
			this.btnDelete = new Button();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			base.SuspendLayout();
			this.printPreviewDialog1.AutoScrollMargin = new Size(0, 0);
			this.printPreviewDialog1.AutoScrollMinSize = new Size(0, 0);
			this.printPreviewDialog1.ClientSize = new Size(400, 300);
			this.printPreviewDialog1.Enabled = true;
			this.printPreviewDialog1.Icon = (Icon)resources.GetObject("printPreviewDialog1.Icon");
			this.printPreviewDialog1.Name = "printPreviewDialog1";
			this.printPreviewDialog1.Visible = false;
			this.imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
			this.imageList1.TransparentColor = Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "Delete, Cancel-16.png");
			this.imageList1.Images.SetKeyName(1, "Edit3.png");
			this.imageList1.Images.SetKeyName(2, "OK-16.png");
			this.imageList1.Images.SetKeyName(3, "plus_16.png");
			this.imageList1.Images.SetKeyName(4, "print-16.png");
			this.imageList1.Images.SetKeyName(5, "ReciveMony.png");
			this.imageList1.Images.SetKeyName(6, "exit.png");
			this.groupBox2.Anchor = (AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top);
			this.groupBox2.Controls.Add(this.Amount);
			this.groupBox2.Controls.Add(this.SerialNo);
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Controls.Add(this.label8);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.ReturnBackDate);
			this.groupBox2.Location = new Point(8, 173);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new Size(510, 124);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "تنظيمات پس دادن چک به دانش آموز";
			this.Amount.Anchor = (AnchorStyles.Right | AnchorStyles.Top);
			this.Amount.BackColor = SystemColors.Window;
			this.Amount.BorderStyle = BorderStyle.FixedSingle;
			this.Amount.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 178);
			this.Amount.Location = new Point(152, 20);
			this.Amount.MaxLength = 10;
			this.Amount.Name = "Amount";
			this.Amount.ReadOnly = true;
			this.Amount.ShowZeroValue = false;
			this.Amount.Size = new Size(179, 22);
			this.Amount.TabIndex = 5;
			this.Amount.TextAlign = HorizontalAlignment.Left;
			this.Amount.UseAsCurrency = false;
			this.Amount.Value = 0L;
			this.SerialNo.Anchor = (AnchorStyles.Right | AnchorStyles.Top);
			this.SerialNo.Location = new Point(151, 48);
			this.SerialNo.MaxLength = 23;
			this.SerialNo.Name = "SerialNo";
			this.SerialNo.ReadOnly = true;
			this.SerialNo.Size = new Size(179, 21);
			this.SerialNo.TabIndex = 6;
			this.label7.Anchor = (AnchorStyles.Right | AnchorStyles.Top);
			this.label7.Location = new Point(336, 50);
			this.label7.Name = "label7";
			this.label7.Size = new Size(158, 19);
			this.label7.TabIndex = 25;
			this.label7.Text = "شماره سريال : ";
			this.label7.TextAlign = ContentAlignment.MiddleRight;
			this.label8.Anchor = (AnchorStyles.Right | AnchorStyles.Top);
			this.label8.Location = new Point(336, 20);
			this.label8.Name = "label8";
			this.label8.Size = new Size(158, 19);
			this.label8.TabIndex = 23;
			this.label8.Text = "مبلغ : ";
			this.label8.TextAlign = ContentAlignment.MiddleRight;
			this.label5.Anchor = (AnchorStyles.Right | AnchorStyles.Top);
			this.label5.Location = new Point(336, 82);
			this.label5.Name = "label5";
			this.label5.Size = new Size(158, 19);
			this.label5.TabIndex = 21;
			this.label5.Text = "تاريخ پس دادن : ";
			this.label5.TextAlign = ContentAlignment.MiddleRight;
			this.ReturnBackDate.Anchor = (AnchorStyles.Right | AnchorStyles.Top);
			this.ReturnBackDate.BackColor = Color.White;
			this.ReturnBackDate.BorderStyle = BorderStyle.FixedSingle;
			this.ReturnBackDate.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.ReturnBackDate.Location = new Point(184, 84);
			this.ReturnBackDate.Margin = new Padding(0);
			this.ReturnBackDate.MaximumSize = new Size(635, 20);
			this.ReturnBackDate.MinimumSize = new Size(116, 19);
			this.ReturnBackDate.Name = "ReturnBackDate";
			this.ReturnBackDate.RightToLeft = RightToLeft.Yes;
			this.ReturnBackDate.Size = new Size(146, 20);
			this.ReturnBackDate.TabIndex = 0;
			this.btnOk.Anchor = (AnchorStyles.Right | AnchorStyles.Top);
			this.btnOk.ImageAlign = ContentAlignment.MiddleLeft;
			this.btnOk.ImageKey = "OK-16.png";
			this.btnOk.ImageList = this.imageList1;
			this.btnOk.Location = new Point(391, 303);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new Size(117, 28);
			this.btnOk.TabIndex = 2;
			this.btnOk.Text = "ثبت پس دادن چک";
			this.btnOk.TextAlign = ContentAlignment.MiddleRight;
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new EventHandler(this.btnOk_Click);
			this.button8.Anchor = (AnchorStyles.Right | AnchorStyles.Top);
			this.button8.DialogResult = DialogResult.Cancel;
			this.button8.ImageKey = "Delete, Cancel-16.png";
			this.button8.ImageList = this.imageList1;
			this.button8.Location = new Point(133, 303);
			this.button8.Name = "button8";
			this.button8.Size = new Size(78, 28);
			this.button8.TabIndex = 3;
			this.button8.Text = "بستن";
			this.button8.TextImageRelation = TextImageRelation.ImageBeforeText;
			this.button8.UseVisualStyleBackColor = true;
			this.button8.Click += new EventHandler(this.button8_Click);
			this.groupBox1.Anchor = (AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top);
			this.groupBox1.Controls.Add(this.Father);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.LastName);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.ID);
			this.groupBox1.Controls.Add(this.FirstName);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new Point(8, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(510, 155);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "مشخصات فردي";
			this.Father.Anchor = (AnchorStyles.Right | AnchorStyles.Top);
			this.Father.Location = new Point(151, 117);
			this.Father.MaxLength = 23;
			this.Father.Name = "Father";
			this.Father.ReadOnly = true;
			this.Father.Size = new Size(179, 21);
			this.Father.TabIndex = 3;
			this.label4.Anchor = (AnchorStyles.Right | AnchorStyles.Top);
			this.label4.Location = new Point(336, 119);
			this.label4.Name = "label4";
			this.label4.Size = new Size(111, 16);
			this.label4.TabIndex = 15;
			this.label4.Text = "نام پدر : ";
			this.label4.TextAlign = ContentAlignment.MiddleRight;
			this.LastName.Anchor = (AnchorStyles.Right | AnchorStyles.Top);
			this.LastName.Location = new Point(151, 90);
			this.LastName.MaxLength = 23;
			this.LastName.Name = "LastName";
			this.LastName.ReadOnly = true;
			this.LastName.Size = new Size(179, 21);
			this.LastName.TabIndex = 2;
			this.label3.Anchor = (AnchorStyles.Right | AnchorStyles.Top);
			this.label3.Location = new Point(336, 92);
			this.label3.Name = "label3";
			this.label3.Size = new Size(111, 16);
			this.label3.TabIndex = 13;
			this.label3.Text = "نام خانوادگي : ";
			this.label3.TextAlign = ContentAlignment.MiddleRight;
			this.ID.Anchor = (AnchorStyles.Right | AnchorStyles.Top);
			this.ID.BackColor = SystemColors.Window;
			this.ID.BorderStyle = BorderStyle.FixedSingle;
			this.ID.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 178);
			this.ID.Location = new Point(151, 33);
			this.ID.MaxLength = 10;
			this.ID.Name = "ID";
			this.ID.ReadOnly = true;
			this.ID.ShowZeroValue = false;
			this.ID.Size = new Size(179, 22);
			this.ID.TabIndex = 0;
			this.ID.TextAlign = HorizontalAlignment.Left;
			this.ID.UseAsCurrency = false;
			this.ID.Value = 0L;
			this.FirstName.Anchor = (AnchorStyles.Right | AnchorStyles.Top);
			this.FirstName.Location = new Point(151, 62);
			this.FirstName.MaxLength = 23;
			this.FirstName.Name = "FirstName";
			this.FirstName.ReadOnly = true;
			this.FirstName.Size = new Size(179, 21);
			this.FirstName.TabIndex = 1;
			this.label2.Anchor = (AnchorStyles.Right | AnchorStyles.Top);
			this.label2.Location = new Point(336, 64);
			this.label2.Name = "label2";
			this.label2.Size = new Size(111, 16);
			this.label2.TabIndex = 11;
			this.label2.Text = "نام : ";
			this.label2.TextAlign = ContentAlignment.MiddleRight;
			this.label1.Anchor = (AnchorStyles.Right | AnchorStyles.Top);
			this.label1.Location = new Point(336, 33);
			this.label1.Name = "label1";
			this.label1.Size = new Size(111, 16);
			this.label1.TabIndex = 9;
			this.label1.Text = "شماره دانش آموزی : ";
			this.label1.TextAlign = ContentAlignment.MiddleRight;
			this.btnDelete.Anchor = (AnchorStyles.Right | AnchorStyles.Top);
			this.btnDelete.ImageAlign = ContentAlignment.MiddleLeft;
			this.btnDelete.ImageKey = "exit.png";
			this.btnDelete.ImageList = this.imageList1;
			this.btnDelete.Location = new Point(217, 303);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new Size(168, 28);
			this.btnDelete.TabIndex = 4;
			this.btnDelete.Text = "حذف تنظيمات پس دادن چک";
			this.btnDelete.TextAlign = ContentAlignment.MiddleRight;
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Settings.Default.FormBackColor;
			base.CancelButton = this.button8;
			base.ClientSize = new Size(536, 344);
			base.Controls.Add(this.btnDelete);
			base.Controls.Add(this.groupBox1);
			base.Controls.Add(this.groupBox2);
			base.Controls.Add(this.button8);
			base.Controls.Add(this.btnOk);
			base.DataBindings.Add(new Binding("BackColor", Settings.Default, "FormBackColor", true, DataSourceUpdateMode.OnPropertyChanged));
			this.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 178);
			base.KeyPreview = true;
			base.Margin = new Padding(3, 4, 3, 4);
			base.MinimizeBox = false;
			this.MinimumSize = new Size(552, 382);
			base.Name = "frmStudentChequesReturnBack";
			this.RightToLeft = RightToLeft.Yes;
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "پس دادن چک به دانش آموز";
			this.Load += new EventHandler(this.frmDocs_Load);
			this.KeyDown += new KeyEventHandler(this.frmPersons_KeyDown);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
