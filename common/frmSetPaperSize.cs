/*
 * Edits a paper size, an orientation and four margins for printing, starting from a packed
 * settings file when one exists. The constructor builds the controls, then LoadData reads the
 * first row of the PaperSize table and sets the combo, whose SelectedIndexChanged handler fills
 * the width and height boxes and enables them only for the custom entry. Confirming runs
 * IsDataEntryValid and sets winState to Next before closing; the form writes nothing back itself,
 * and its input boxes are public fields. A Resources class alongside exposes named bitmaps through
 * one shared ResourceManager, and two of them give the buttons their images.
 */
using DataPackerPrint = common.DataPacker; // the same packer under the name the printing files use
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using System.Drawing.Drawing2D;
using PrintingManager.Properties;

namespace common
{
    public class frmSetPaperSize : Form
    {
        /// <summary>
        /// Becomes Next only when the user confirms valid input.
        /// </summary>
        public WinStates winState;
        private IContainer components;
        private Button button1;
        private Button button2;
        private Label label2;
        private Label lblScale;
        private Label lblH;
        private Label lblW;
        private Label label1;
        public GroupBox groupBox1;
        public NumberBox paperWidth;
        public NumberBox paperHeight;
        public ComboBox cmbPaperSize;
        public RadioButton rdoLandscape;
        public RadioButton rdoPortrate;
        public NumberBox marginRight;
        private Label label6;
        public NumberBox marginLeft;
        private Label label5;
        public NumberBox marginBottom;
        private Label label4;
        public NumberBox marginTop;
        private Label label3;
        /// <summary>
        /// An empty or missing path fails File.Exists, so the form keeps its defaults.
        /// </summary>
        private string filename = "";

        public frmSetPaperSize(string filename)
        {
            // InitializeComponent must run first because LoadData sets controls it creates.
            this.InitializeComponent();
            this.filename = filename;
            LoadData();
        }

        private void LoadData()
        {
            // These defaults stand when the file or the PaperSize table is absent. Setting the
            // index also raises SelectedIndexChanged, which fills the width and height with 827
            // and 1169.
            this.cmbPaperSize.SelectedIndex = 1;
            this.rdoPortrate.Checked = true;
            if (File.Exists(filename))
            {
                // Nothing here catches exceptions, so a failure while reading or unpacking the
                // file propagates out of the constructor.
                DataSet paperSize = DataPackerPrint.UnpackData(File.ReadAllBytes(filename));
                DataTable dtPaperSize = paperSize.Tables["PaperSize"];
                if (dtPaperSize == null) return;
                // Assumes the table has at least one row. Later rows are ignored.
                DataRow paperSizeRow = dtPaperSize.Rows[0];

                // Both dimensions must match a preset exactly, or the sizes count as custom. For
                // example, 827 by 1169 selects index 1, while a swapped 1169 by 827 falls through
                // to index 3 with those values kept.
                if ((Convert.ToInt32(paperSizeRow["Width"].ToString()) == 1169) && (Convert.ToInt32(paperSizeRow["Height"].ToString()) == 1654))
                {
                    this.cmbPaperSize.SelectedIndex = 0;
                }
                else if ((Convert.ToInt32(paperSizeRow["Width"].ToString()) == 827) && (Convert.ToInt32(paperSizeRow["Height"].ToString()) == 1169))
                {
                    this.cmbPaperSize.SelectedIndex = 1;
                }
                else if ((Convert.ToInt32(paperSizeRow["Width"].ToString()) == 583) && (Convert.ToInt32(paperSizeRow["Height"].ToString()) == 827))
                {
                    this.cmbPaperSize.SelectedIndex = 2;
                }
                else
                {
                    this.cmbPaperSize.SelectedIndex = 3;
                    // The index is set first because the custom index leaves the boxes untouched;
                    // the stored values then replace whatever preset was showing.
                    this.paperWidth.Value = Convert.ToInt32(paperSizeRow["Width"].ToString());
                    this.paperHeight.Value = Convert.ToInt32(paperSizeRow["Height"].ToString());
                }

                // Only the exact text "1" means landscape; any other value, including "True",
                // loads as portrait.
                if (paperSizeRow["IsLandscape"].ToString().Equals("1"))
                {
                    this.rdoLandscape.Checked = true;
                }
                else this.rdoPortrate.Checked = true;
                // Each field must hold integer text, or Convert.ToInt32 throws and the remaining
                // fields stay at their defaults.
                this.marginTop.Value = Convert.ToInt32(paperSizeRow["MarginTop"].ToString());
                this.marginBottom.Value = Convert.ToInt32(paperSizeRow["MarginBottom"].ToString());
                this.marginLeft.Value = Convert.ToInt32(paperSizeRow["MarginLeft"].ToString());
                this.marginRight.Value = Convert.ToInt32(paperSizeRow["MarginRight"].ToString());
            }
        }

        /// <summary>
        /// Only the custom choice is checked; preset sizes and the four margins always pass. Focus
        /// moves to the offending box before the message shows.
        /// </summary>
        public bool IsDataEntryValid()
        {
            if (cmbPaperSize.SelectedIndex == 3)
            {
                // Width is checked before height, so with both at zero only the width message
                // shows.
                if (this.paperWidth.Value <= 0)
                {
                    paperWidth.Focus();
                    MessageBox.Show("اندازه پهناي کاغذ(طول) را وارد نمائيد");
                    return false;
                }
                if (this.paperHeight.Value <= 0)
                {
                    paperHeight.Focus();
                    MessageBox.Show("اندازه ارتفاع کاغذ(عرض) را وارد نمائيد");
                    return false;
                }
            }
            return true;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (!IsDataEntryValid()) return;
            // Next is set only after a valid confirm. Closing through button2 or the window leaves
            // winState unchanged, so callers read it to tell confirm from cancel.
            this.winState = WinStates.Next;
            Close();
        }

        private void frmGetPrintTitles_Load(object sender, EventArgs e)
        {
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Closing here leaves winState as it was, which is how a cancel differs from a
            // confirm.
            this.Close();
        }

        private void cmbPaperSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The size boxes and their labels are editable only for the custom entry at index 3.
            this.lblH.Enabled = this.cmbPaperSize.SelectedIndex == 3;
            this.lblW.Enabled = this.cmbPaperSize.SelectedIndex == 3;
            this.lblScale.Enabled = this.cmbPaperSize.SelectedIndex == 3;
            this.paperWidth.Enabled = this.cmbPaperSize.SelectedIndex == 3;
            this.paperHeight.Enabled = this.cmbPaperSize.SelectedIndex == 3;
            // Index + 1 maps to the item position. These preset pairs must stay equal to the ones
            // LoadData compares against, or saved presets reload as custom.
            if (this.cmbPaperSize.SelectedIndex + 1 == 1)
            {
                this.paperWidth.Value = 1169;
                this.paperHeight.Value = 1654;
            }
            else if (this.cmbPaperSize.SelectedIndex + 1 == 2)
            {
                this.paperWidth.Value = 827;
                this.paperHeight.Value = 1169;
            }
            else if (this.cmbPaperSize.SelectedIndex + 1 == 3)
            {
                this.paperWidth.Value = 583;
                this.paperHeight.Value = 827;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is released only on an explicit dispose; base.Dispose runs
            // in both cases.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places every control, suspending layout on the group box and the form first
        /// so the many property changes do not each trigger a layout pass, and resuming both at the
        /// end. The size boxes start disabled at zero and the margins at 50. The
        /// SelectedIndexChanged handler is attached after the items are added, and no index is
        /// selected here, so the handler first runs when LoadData sets the index. The four combo
        /// items must stay in this order because LoadData and cmbPaperSize_SelectedIndexChanged
        /// treat index 3 as the custom size.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.marginRight = new NumberBox();
            this.label6 = new Label();
            this.marginLeft = new NumberBox();
            this.label5 = new Label();
            this.marginBottom = new NumberBox();
            this.label4 = new Label();
            this.marginTop = new NumberBox();
            this.label3 = new Label();
            this.rdoLandscape = new RadioButton();
            this.rdoPortrate = new RadioButton();
            this.label1 = new Label();
            this.lblScale = new Label();
            this.lblH = new Label();
            this.paperHeight = new NumberBox();
            this.lblW = new Label();
            this.cmbPaperSize = new ComboBox();
            this.label2 = new Label();
            this.paperWidth = new NumberBox();
            this.button2 = new Button();
            this.button1 = new Button();
            this.groupBox1.SuspendLayout();
            base.SuspendLayout();
            this.groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox1.Controls.Add(this.marginRight);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.marginLeft);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.marginBottom);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.marginTop);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.rdoLandscape);
            this.groupBox1.Controls.Add(this.rdoPortrate);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.lblScale);
            this.groupBox1.Controls.Add(this.lblH);
            this.groupBox1.Controls.Add(this.paperHeight);
            this.groupBox1.Controls.Add(this.lblW);
            this.groupBox1.Controls.Add(this.cmbPaperSize);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.paperWidth);
            this.groupBox1.Location = new Point(5, 6);
            this.groupBox1.Margin = new Padding(3, 2, 3, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new Padding(3, 2, 3, 2);
            this.groupBox1.Size = new Size(440, 0x14d);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "تنظيمات کاغذ چاپ";
            this.marginRight.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.marginRight.BackColor = SystemColors.Window;
            this.marginRight.BorderStyle = BorderStyle.FixedSingle;
            this.marginRight.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0xb2);
            this.marginRight.Location = new Point(0xeb, 0xfb);
            this.marginRight.MaxLength = 3;
            this.marginRight.Name = "marginRight";
            this.marginRight.ReadOnly = false;
            this.marginRight.ShowZeroValue = false;
            this.marginRight.Size = new System.Drawing.Size(0x4d, 0x16);
            this.marginRight.TabIndex = 0x13;
            this.marginRight.TextAlign = HorizontalAlignment.Left;
            this.marginRight.UseAsCurrency = false;
            this.marginRight.Value = 50L;
            this.label6.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label6.Location = new Point(0x13e, 0xfb);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(0x63, 0x16);
            this.label6.TabIndex = 0x12;
            this.label6.Text = "حاشيه از راست : ";
            this.label6.TextAlign = ContentAlignment.MiddleRight;
            this.marginLeft.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.marginLeft.BackColor = SystemColors.Window;
            this.marginLeft.BorderStyle = BorderStyle.FixedSingle;
            this.marginLeft.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0xb2);
            this.marginLeft.Location = new Point(0xeb, 0xdf);
            this.marginLeft.MaxLength = 3;
            this.marginLeft.Name = "marginLeft";
            this.marginLeft.ReadOnly = false;
            this.marginLeft.ShowZeroValue = false;
            this.marginLeft.Size = new System.Drawing.Size(0x4d, 0x16);
            this.marginLeft.TabIndex = 0x11;
            this.marginLeft.TextAlign = HorizontalAlignment.Left;
            this.marginLeft.UseAsCurrency = false;
            this.marginLeft.Value = 50L;
            this.label5.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label5.Location = new Point(0x13e, 0xdf);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(0x63, 0x16);
            this.label5.TabIndex = 0x10;
            this.label5.Text = "حاشيه از چپ : ";
            this.label5.TextAlign = ContentAlignment.MiddleRight;
            this.marginBottom.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.marginBottom.BackColor = SystemColors.Window;
            this.marginBottom.BorderStyle = BorderStyle.FixedSingle;
            this.marginBottom.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0xb2);
            this.marginBottom.Location = new Point(0xeb, 0xc3);
            this.marginBottom.MaxLength = 3;
            this.marginBottom.Name = "marginBottom";
            this.marginBottom.ReadOnly = false;
            this.marginBottom.ShowZeroValue = false;
            this.marginBottom.Size = new System.Drawing.Size(0x4d, 0x16);
            this.marginBottom.TabIndex = 15;
            this.marginBottom.TextAlign = HorizontalAlignment.Left;
            this.marginBottom.UseAsCurrency = false;
            this.marginBottom.Value = 50L;
            this.label4.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label4.Location = new Point(0x13e, 0xc3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(0x63, 0x16);
            this.label4.TabIndex = 14;
            this.label4.Text = "حاشيه از پائين : ";
            this.label4.TextAlign = ContentAlignment.MiddleRight;
            this.marginTop.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.marginTop.BackColor = SystemColors.Window;
            this.marginTop.BorderStyle = BorderStyle.FixedSingle;
            this.marginTop.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0xb2);
            this.marginTop.Location = new Point(0xeb, 0xa7);
            this.marginTop.MaxLength = 3;
            this.marginTop.Name = "marginTop";
            this.marginTop.ReadOnly = false;
            this.marginTop.ShowZeroValue = false;
            this.marginTop.Size = new System.Drawing.Size(0x4d, 0x16);
            this.marginTop.TabIndex = 13;
            this.marginTop.TextAlign = HorizontalAlignment.Left;
            this.marginTop.UseAsCurrency = false;
            this.marginTop.Value = 50L;
            this.label3.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label3.Location = new Point(0x13e, 0xa7);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(0x63, 0x16);
            this.label3.TabIndex = 12;
            this.label3.Text = "حاشيه از بالا : ";
            this.label3.TextAlign = ContentAlignment.MiddleRight;
            this.rdoLandscape.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.rdoLandscape.Location = new Point(0xbb, 0x69);
            this.rdoLandscape.Name = "rdoLandscape";
            this.rdoLandscape.Size = new System.Drawing.Size(0x4b, 20);
            this.rdoLandscape.TabIndex = 11;
            this.rdoLandscape.Text = "افقي";
            this.rdoLandscape.UseVisualStyleBackColor = true;
            this.rdoPortrate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.rdoPortrate.Checked = true;
            this.rdoPortrate.Location = new Point(0x10c, 0x69);
            this.rdoPortrate.Name = "rdoPortrate";
            this.rdoPortrate.Size = new System.Drawing.Size(0x4b, 20);
            this.rdoPortrate.TabIndex = 10;
            this.rdoPortrate.TabStop = true;
            this.rdoPortrate.Text = "عمودي";
            this.rdoPortrate.UseVisualStyleBackColor = true;
            this.label1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label1.Location = new Point(0x15d, 0x6d);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0x47, 0x11);
            this.label1.TabIndex = 9;
            this.label1.Text = "جهت کاغذ : ";
            this.lblScale.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblScale.Enabled = false;
            this.lblScale.Location = new Point(12, 0x39);
            this.lblScale.Name = "lblScale";
            this.lblScale.Size = new System.Drawing.Size(0x5c, 15);
            this.lblScale.TabIndex = 8;
            this.lblScale.Text = "مقياس  : نقطه";
            this.lblH.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblH.Enabled = false;
            this.lblH.Location = new Point(0x86, 0x21);
            this.lblH.Name = "lblH";
            this.lblH.Size = new System.Drawing.Size(0x38, 15);
            this.lblH.TabIndex = 7;
            this.lblH.Text = "عرض : ";
            this.paperHeight.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.paperHeight.BackColor = SystemColors.Window;
            this.paperHeight.BorderStyle = BorderStyle.FixedSingle;
            this.paperHeight.Enabled = false;
            this.paperHeight.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0xb2);
            this.paperHeight.Location = new Point(110, 0x33);
            this.paperHeight.MaxLength = 4;
            this.paperHeight.Name = "paperHeight";
            this.paperHeight.ReadOnly = false;
            this.paperHeight.ShowZeroValue = false;
            this.paperHeight.Size = new System.Drawing.Size(0x4d, 0x16);
            this.paperHeight.TabIndex = 6;
            this.paperHeight.TextAlign = HorizontalAlignment.Left;
            this.paperHeight.UseAsCurrency = false;
            this.paperHeight.Value = 0L;
            this.lblW.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblW.Enabled = false;
            this.lblW.Location = new Point(0xd9, 0x21);
            this.lblW.Name = "lblW";
            this.lblW.Size = new System.Drawing.Size(0x38, 15);
            this.lblW.TabIndex = 5;
            this.lblW.Text = "طول : ";
            this.cmbPaperSize.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cmbPaperSize.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPaperSize.FormattingEnabled = true;
            object[] items = new object[] { "A3", "A4", "A5", "دلخواه" };
            this.cmbPaperSize.Items.AddRange(items);
            this.cmbPaperSize.Location = new Point(0x128, 0x33);
            this.cmbPaperSize.Name = "cmbPaperSize";
            this.cmbPaperSize.Size = new System.Drawing.Size(0x79, 0x15);
            this.cmbPaperSize.TabIndex = 0;
            this.cmbPaperSize.SelectedIndexChanged += new EventHandler(this.cmbPaperSize_SelectedIndexChanged);
            this.label2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label2.Location = new Point(0x16c, 0x21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0x38, 15);
            this.label2.TabIndex = 4;
            this.label2.Text = "نوع کاغذ : ";
            this.paperWidth.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.paperWidth.BackColor = SystemColors.Window;
            this.paperWidth.BorderStyle = BorderStyle.FixedSingle;
            this.paperWidth.Enabled = false;
            this.paperWidth.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0xb2);
            this.paperWidth.Location = new Point(0xc1, 0x33);
            this.paperWidth.MaxLength = 4;
            this.paperWidth.Name = "paperWidth";
            this.paperWidth.ReadOnly = false;
            this.paperWidth.ShowZeroValue = false;
            this.paperWidth.Size = new System.Drawing.Size(0x4d, 0x16);
            this.paperWidth.TabIndex = 1;
            this.paperWidth.TextAlign = HorizontalAlignment.Left;
            this.paperWidth.UseAsCurrency = false;
            this.paperWidth.Value = 0L;
            this.button2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button2.Image = Resources.Delete__Cancel_16;
            this.button2.ImageAlign = ContentAlignment.MiddleLeft;
            this.button2.Location = new Point(0x12d, 0x157);
            this.button2.Margin = new Padding(3, 2, 3, 2);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(0x45, 0x1b);
            this.button2.TabIndex = 3;
            this.button2.Text = "انصراف";
            this.button2.TextAlign = ContentAlignment.MiddleRight;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            this.button1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button1.Image = Resources.OK_16;
            this.button1.ImageAlign = ContentAlignment.MiddleLeft;
            this.button1.Location = new Point(0x178, 0x157);
            this.button1.Margin = new Padding(3, 2, 3, 2);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(0x45, 0x1b);
            this.button1.TabIndex = 1;
            this.button1.Text = "تائيد";
            this.button1.TextAlign = ContentAlignment.MiddleRight;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.LightSteelBlue;
            base.ClientSize = new Size(0x1c9, 0x17d);
            base.Controls.Add(this.button2);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.button1);
            this.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xb2);
            base.Margin = new Padding(3, 2, 3, 2);
            base.MinimizeBox = false;
            this.MinimumSize = new Size(0x1d9, 0xeb);
            base.Name = "frmSetPaperSize";
            this.RightToLeft = RightToLeft.Yes;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "تنظيم اندازه کاغذ چاپ";
            base.Load += new EventHandler(this.frmGetPrintTitles_Load);
            this.groupBox1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

    }
}

namespace PrintingManager.Properties
{
    /// <summary>
    /// Typed accessors for bitmaps stored under the base name PrintingManager.Properties.Resources
    /// in this assembly; each property looks its name up through the shared ResourceManager, using
    /// the culture held in Culture.
    /// </summary>
    [DebuggerNonUserCode, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class Resources
    {
        /// <summary>
        /// Created lazily by the ResourceManager property and kept for the rest of the process.
        /// </summary>
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        /// <summary>
        /// Instances carry no state; every member is static.
        /// </summary>
        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                // Created on first use and reused afterwards.
                if (object.ReferenceEquals(resourceMan, null))
                {
                    // The base name must match the embedded resource, or GetObject throws
                    // MissingManifestResourceException on the first lookup.
                    ResourceManager manager = new ResourceManager("PrintingManager.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = manager;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                // Null means lookups use the current UI culture.
                return resourceCulture;
            }
            // A culture set here applies to every later lookup below, with the ResourceManager
            // falling back to neutral resources for names that culture lacks.
            set
            {
                resourceCulture = value;
            }
        }

        internal static Bitmap back2
        {
            get
            {
                // Returns null if the name is missing from the resources; the cast throws if the
                // entry is not a Bitmap.
                object obj2 = ResourceManager.GetObject("back2", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap Change_16
        {
            get
            {
                // Resource names need not match property names; this one holds a hyphen the
                // property name cannot.
                object obj2 = ResourceManager.GetObject("Change-16", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap Delete__Cancel_16
        {
            get
            {
                // The stored name holds a comma and spaces, which the property name replaces with
                // underscores.
                object obj2 = ResourceManager.GetObject("Delete, Cancel-16", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap forward
        {
            get
            {
                object obj2 = ResourceManager.GetObject("forward", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap LaST__Cobalt__Printers
        {
            get
            {
                object obj2 = ResourceManager.GetObject("LaST__Cobalt__Printers", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap Minus
        {
            get
            {
                object obj2 = ResourceManager.GetObject("Minus", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap OK_16
        {
            get
            {
                object obj2 = ResourceManager.GetObject("OK-16", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap Plus
        {
            get
            {
                object obj2 = ResourceManager.GetObject("Plus", resourceCulture);
                return (Bitmap)obj2;
            }
        }

        internal static Bitmap printer1
        {
            get
            {
                object obj2 = ResourceManager.GetObject("printer1", resourceCulture);
                return (Bitmap)obj2;
            }
        }
    }
}
