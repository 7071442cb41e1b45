/*
 * Lets the user pick a font family, size and bold setting for seven print sections, shows each
 * choice on a white sample label, and saves the choices together with paper-size settings. The
 * constructor builds the controls, fills every font list from the installed families and applies
 * the rows returned by PrintFontClass.LoadFonts, then creates one paper-settings form that lives
 * as long as this dialog. In each section, the font list, size box and bold box all feed a single
 * preview handler. The OK button checks every section and then the paper form, and saveOptions
 * packs a PrintFonts table and a PaperSize table into either one file or two. After a successful
 * save, winState becomes Next and the dialog closes.
 */
using DataPackerPrint = common.DataPacker; // the same packer under the name the printing files use
namespace common
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Text;
    using System.IO;
    using System.Windows.Forms;

    public class frmSetPrintFonts : Form
    {
        private IContainer components;
        private Button button1;
        private GroupBox groupBox1;
        private Button button2;
        private Label label2;
        private Label label1;
        private CheckBox isBoldMainTitle;
        /// <summary>
        /// Each section has the same four working controls: a font list, a NumberBox size holding a
        /// long that starts at 0 and shows blank because ShowZeroValue is false, a bold box, and a
        /// sample label. The seven sections differ only in their names.
        /// </summary>
        private NumberBox fSizeMainTitle;
        private ComboBox cmbFontMainTitle;
        private Label lblMainTitle;
        private GroupBox groupBox2;
        private Label lblListTitle;
        private Label label4;
        private Label label5;
        private CheckBox isBoldListTitle;
        private NumberBox fSizeListTitle;
        private ComboBox cmbFontListTitle;
        private GroupBox groupBox3;
        private Label lblListText;
        private Label label7;
        private Label label8;
        private CheckBox isBoldListText;
        private NumberBox fSizeListText;
        private ComboBox cmbFontListText;
        private GroupBox groupBox4;
        private Label lblDate;
        private Label label10;
        private Label label11;
        private CheckBox isBoldDate;
        private NumberBox fSizeDate;
        private ComboBox cmbFontDate;
        private GroupBox groupBox5;
        private Label lblPrice;
        private Label label13;
        private Label label14;
        private CheckBox isBoldPrice;
        private NumberBox fSizePrice;
        private ComboBox cmbFontPrice;
        private GroupBox groupBox6;
        private Label lblSigner;
        private Label label16;
        private Label label17;
        private CheckBox isBoldSigner;
        private NumberBox fSizeSigner;
        private ComboBox cmbFontSigner;
        private GroupBox groupBox7;
        private Label lblAllText;
        private Label label19;
        private Label label20;
        private CheckBox isBoldAllText;
        private NumberBox fSizeAllText;
        private ComboBox cmbFontAllText;
        private Button button3;
        /// <summary>
        /// Shared paper-settings form. button3 reopens it, IsDataEntryValid validates it, and
        /// saveOptions reads its controls directly when building the PaperSize row.
        /// </summary>
        private frmSetPaperSize frmPaper;
        /// <summary>
        /// Only button1_Click assigns this, setting Next after saveOptions returns.
        /// </summary>
        public WinStates winState;
        /// <summary>
        /// Path where the PaperSize table is written. saveOptions compares it with the fonts file
        /// path to decide whether both tables go into one file or two.
        /// </summary>
        private string PaperSizeFileName = "";

        /// <summary>
        /// Takes the path of the paper-settings file and passes the same path to the paper form it
        /// creates.
        /// </summary>
        public frmSetPrintFonts(string PaperSizeFileName)
        {
            this.InitializeComponent();
            // Stored before the paper form is created and before any save can run, because
            // saveOptions relies on it to choose the target file.
            this.PaperSizeFileName = PaperSizeFileName;
            // Runs after InitializeComponent because it fills and sets controls that must already
            // exist.
            this.LoadFonts();

            // Created once and kept for the dialog's lifetime. ShowDialog hides rather than
            // disposes a modal form on close, so button3 and validation can reopen the same
            // instance and saveOptions can read its values.
            this.frmPaper = new frmSetPaperSize(PaperSizeFileName);
        }

        /// <summary>
        /// Releases the designer container when disposing. The paper form held in frmPaper is not
        /// released here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Preview handler for the general text section. It is wired to the list's
        /// SelectedIndexChanged and is also called by that section's size and bold handlers.
        /// </summary>
        private void cmbFontAllText_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips the preview until both a listed font and a positive size exist, so GetFont is
            // never called with an empty name or size 0.
            if ((this.cmbFontAllText.SelectedIndex >= 0) && (this.fSizeAllText.Value > 0L))
            {
                // The size is a long in NumberBox. The cast is lossless because MaxLength 2 limits
                // input to two digits.
                this.lblAllText.Font = PrintFontClass.GetFont(this.cmbFontAllText.Text, (int) this.fSizeAllText.Value, this.isBoldAllText.Checked);
            }
        }

        /// <summary>
        /// Date section preview. It uses the same guard as the other sections, so a blank size or
        /// unlisted font leaves the previous sample font in place.
        /// </summary>
        private void cmbFontDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((this.cmbFontDate.SelectedIndex >= 0) && (this.fSizeDate.Value > 0L))
            {
                // For example, with Tahoma selected, 12 in the size box and bold ticked, the label
                // receives PrintFontClass.GetFont("Tahoma", 12, true).
                this.lblDate.Font = PrintFontClass.GetFont(this.cmbFontDate.Text, (int) this.fSizeDate.Value, this.isBoldDate.Checked);
            }
        }

        /// <summary>
        /// List text section preview, built from the current values of its three controls.
        /// </summary>
        private void cmbFontListText_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((this.cmbFontListText.SelectedIndex >= 0) && (this.fSizeListText.Value > 0L))
            {
                this.lblListText.Font = PrintFontClass.GetFont(this.cmbFontListText.Text, (int) this.fSizeListText.Value, this.isBoldListText.Checked);
            }
        }

        /// <summary>
        /// List title section preview, built from the current values of its three controls.
        /// </summary>
        private void cmbFontListTitle_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((this.cmbFontListTitle.SelectedIndex >= 0) && (this.fSizeListTitle.Value > 0L))
            {
                this.lblListTitle.Font = PrintFontClass.GetFont(this.cmbFontListTitle.Text, (int) this.fSizeListTitle.Value, this.isBoldListTitle.Checked);
            }
        }

        /// <summary>
        /// Main title section preview. Its size and bold handlers call it by this name.
        /// </summary>
        private void cmbFontMainTitle_Changed(object sender, EventArgs e)
        {
            if ((this.cmbFontMainTitle.SelectedIndex >= 0) && (this.fSizeMainTitle.Value > 0L))
            {
                this.lblMainTitle.Font = PrintFontClass.GetFont(this.cmbFontMainTitle.Text, (int) this.fSizeMainTitle.Value, this.isBoldMainTitle.Checked);
            }
        }

        /// <summary>
        /// Price section preview, built from the current values of its three controls.
        /// </summary>
        private void cmbFontPrice_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((this.cmbFontPrice.SelectedIndex >= 0) && (this.fSizePrice.Value > 0L))
            {
                this.lblPrice.Font = PrintFontClass.GetFont(this.cmbFontPrice.Text, (int) this.fSizePrice.Value, this.isBoldPrice.Checked);
            }
        }

        /// <summary>
        /// Signer section preview, built from the current values of its three controls.
        /// </summary>
        private void cmbFontSigner_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((this.cmbFontSigner.SelectedIndex >= 0) && (this.fSizeSigner.Value > 0L))
            {
                this.lblSigner.Font = PrintFontClass.GetFont(this.cmbFontSigner.Text, (int) this.fSizeSigner.Value, this.isBoldSigner.Checked);
            }
        }

        /// <summary>
        /// Size, bold and font changes all route to the one preview handler per section, so the
        /// sample always reflects all three controls together.
        /// </summary>
        private void fSizeAllText_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            // The sender and event data are passed on but the preview handler ignores both.
            // ValueChangedEventArgs can be passed because the handler accepts any EventArgs.
            this.cmbFontAllText_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Passes a date size change to the date preview.
        /// </summary>
        private void fSizeDate_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            this.cmbFontDate_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Passes a list text size change to its preview.
        /// </summary>
        private void fSizeListText_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            this.cmbFontListText_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Passes a list title size change to its preview.
        /// </summary>
        private void fSizeListTitle_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            this.cmbFontListTitle_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Passes a main title size change to its preview.
        /// </summary>
        private void fSizeMainTitle_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            this.cmbFontMainTitle_Changed(sender, e);
        }

        /// <summary>
        /// Passes a price size change to its preview.
        /// </summary>
        private void fSizePrice_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            this.cmbFontPrice_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Passes a signer size change to its preview.
        /// </summary>
        private void fSizeSigner_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            this.cmbFontSigner_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Does nothing. All loading happens in the constructor, before the form is shown.
        /// </summary>
        private void frmGetPrintTitles_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// All seven sections share one layout, with the sample label on the left and the font
        /// list, size box and bold box anchored right for the right-to-left form. Tab order within
        /// each group runs font, size, bold.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.lblMainTitle = new Label();
            this.label2 = new Label();
            this.label1 = new Label();
            this.isBoldMainTitle = new CheckBox();
            this.fSizeMainTitle = new NumberBox();
            this.cmbFontMainTitle = new ComboBox();
            this.groupBox2 = new GroupBox();
            this.lblListTitle = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.isBoldListTitle = new CheckBox();
            this.fSizeListTitle = new NumberBox();
            this.cmbFontListTitle = new ComboBox();
            this.groupBox3 = new GroupBox();
            this.lblListText = new Label();
            this.label7 = new Label();
            this.label8 = new Label();
            this.isBoldListText = new CheckBox();
            this.fSizeListText = new NumberBox();
            this.cmbFontListText = new ComboBox();
            this.groupBox4 = new GroupBox();
            this.lblDate = new Label();
            this.label10 = new Label();
            this.label11 = new Label();
            this.isBoldDate = new CheckBox();
            this.fSizeDate = new NumberBox();
            this.cmbFontDate = new ComboBox();
            this.groupBox5 = new GroupBox();
            this.lblPrice = new Label();
            this.label13 = new Label();
            this.label14 = new Label();
            this.isBoldPrice = new CheckBox();
            this.fSizePrice = new NumberBox();
            this.cmbFontPrice = new ComboBox();
            this.groupBox6 = new GroupBox();
            this.lblSigner = new Label();
            this.label16 = new Label();
            this.label17 = new Label();
            this.isBoldSigner = new CheckBox();
            this.fSizeSigner = new NumberBox();
            this.cmbFontSigner = new ComboBox();
            this.groupBox7 = new GroupBox();
            this.lblAllText = new Label();
            this.label19 = new Label();
            this.label20 = new Label();
            this.isBoldAllText = new CheckBox();
            this.fSizeAllText = new NumberBox();
            this.cmbFontAllText = new ComboBox();
            this.button2 = new Button();
            this.button1 = new Button();
            this.button3 = new Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            base.SuspendLayout();
            this.groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox1.Controls.Add(this.lblMainTitle);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.isBoldMainTitle);
            this.groupBox1.Controls.Add(this.fSizeMainTitle);
            this.groupBox1.Controls.Add(this.cmbFontMainTitle);
            this.groupBox1.Location = new Point(5, 6);
            this.groupBox1.Margin = new Padding(3, 2, 3, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new Padding(3, 2, 3, 2);
            this.groupBox1.Size = new Size(0x23e, 0x52);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "قلم ويژه چاپ عناوين اصلي";
            this.lblMainTitle.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblMainTitle.BackColor = Color.White;
            this.lblMainTitle.Location = new Point(0x13, 0x10);
            this.lblMainTitle.Name = "lblMainTitle";
            this.lblMainTitle.Size = new Size(0x71, 0x35);
            this.lblMainTitle.TabIndex = 5;
            this.lblMainTitle.Text = "نمونه";
            this.lblMainTitle.TextAlign = ContentAlignment.MiddleCenter;
            this.label2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label2.Location = new Point(0x111, 0x18);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x38, 0x0f);
            this.label2.TabIndex = 4;
            this.label2.Text = "اندازه : ";
            this.label1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label1.Location = new Point(0x1f6, 0x18);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x38, 0x0f);
            this.label1.TabIndex = 3;
            this.label1.Text = "قلم : ";
            this.isBoldMainTitle.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.isBoldMainTitle.Location = new Point(0xb2, 0x2b);
            this.isBoldMainTitle.Name = "isBoldMainTitle";
            this.isBoldMainTitle.Size = new Size(0x41, 0x15);
            this.isBoldMainTitle.TabIndex = 2;
            this.isBoldMainTitle.Text = "ضخيم";
            this.isBoldMainTitle.UseVisualStyleBackColor = true;
            this.isBoldMainTitle.CheckedChanged += new EventHandler(this.isBoldMainTitle_CheckedChanged);
            this.fSizeMainTitle.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.fSizeMainTitle.BackColor = SystemColors.Window;
            this.fSizeMainTitle.BorderStyle = BorderStyle.FixedSingle;
            this.fSizeMainTitle.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0xb2);
            this.fSizeMainTitle.Location = new Point(0xf9, 0x2b);
            this.fSizeMainTitle.MaxLength = 2;
            this.fSizeMainTitle.Name = "fSizeMainTitle";
            this.fSizeMainTitle.ReadOnly = false;
            this.fSizeMainTitle.ShowZeroValue = false;
            this.fSizeMainTitle.Size = new Size(0x4d, 0x16);
            this.fSizeMainTitle.TabIndex = 1;
            this.fSizeMainTitle.TextAlign = HorizontalAlignment.Left;
            this.fSizeMainTitle.UseAsCurrency = false;
            this.fSizeMainTitle.Value = 0L;
            this.fSizeMainTitle.ValueChanged += new NumberBox.ValueChangedCompletedEventHandler(this.fSizeMainTitle_ValueChanged);
            this.cmbFontMainTitle.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cmbFontMainTitle.FormattingEnabled = true;
            this.cmbFontMainTitle.Location = new Point(0x14c, 0x2b);
            this.cmbFontMainTitle.MaxDropDownItems = 20;
            this.cmbFontMainTitle.Name = "cmbFontMainTitle";
            this.cmbFontMainTitle.Size = new Size(0xe3, 0x15);
            this.cmbFontMainTitle.TabIndex = 0;
            this.cmbFontMainTitle.SelectedIndexChanged += new EventHandler(this.cmbFontMainTitle_Changed);
            this.groupBox2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox2.Controls.Add(this.lblListTitle);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.isBoldListTitle);
            this.groupBox2.Controls.Add(this.fSizeListTitle);
            this.groupBox2.Controls.Add(this.cmbFontListTitle);
            this.groupBox2.Location = new Point(5, 0x5c);
            this.groupBox2.Margin = new Padding(3, 2, 3, 2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new Padding(3, 2, 3, 2);
            this.groupBox2.Size = new Size(0x23e, 0x52);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "قلم ويژه چاپ عناوين ستون ها در ليست";
            this.lblListTitle.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblListTitle.BackColor = Color.White;
            this.lblListTitle.Location = new Point(0x13, 0x10);
            this.lblListTitle.Name = "lblListTitle";
            this.lblListTitle.Size = new Size(0x71, 0x35);
            this.lblListTitle.TabIndex = 5;
            this.lblListTitle.Text = "نمونه";
            this.lblListTitle.TextAlign = ContentAlignment.MiddleCenter;
            this.label4.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label4.Location = new Point(0x111, 0x18);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x38, 0x0f);
            this.label4.TabIndex = 4;
            this.label4.Text = "اندازه : ";
            this.label5.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label5.Location = new Point(0x1f6, 0x18);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x38, 0x0f);
            this.label5.TabIndex = 3;
            this.label5.Text = "قلم : ";
            this.isBoldListTitle.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.isBoldListTitle.Location = new Point(0xb2, 0x2b);
            this.isBoldListTitle.Name = "isBoldListTitle";
            this.isBoldListTitle.Size = new Size(0x41, 0x15);
            this.isBoldListTitle.TabIndex = 2;
            this.isBoldListTitle.Text = "ضخيم";
            this.isBoldListTitle.UseVisualStyleBackColor = true;
            this.isBoldListTitle.CheckedChanged += new EventHandler(this.isBoldListTitle_CheckedChanged);
            this.fSizeListTitle.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.fSizeListTitle.BackColor = SystemColors.Window;
            this.fSizeListTitle.BorderStyle = BorderStyle.FixedSingle;
            this.fSizeListTitle.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0xb2);
            this.fSizeListTitle.Location = new Point(0xf9, 0x2b);
            this.fSizeListTitle.MaxLength = 2;
            this.fSizeListTitle.Name = "fSizeListTitle";
            this.fSizeListTitle.ReadOnly = false;
            this.fSizeListTitle.ShowZeroValue = false;
            this.fSizeListTitle.Size = new Size(0x4d, 0x16);
            this.fSizeListTitle.TabIndex = 1;
            this.fSizeListTitle.TextAlign = HorizontalAlignment.Left;
            this.fSizeListTitle.UseAsCurrency = false;
            this.fSizeListTitle.Value = 0L;
            this.fSizeListTitle.ValueChanged += new NumberBox.ValueChangedCompletedEventHandler(this.fSizeListTitle_ValueChanged);
            this.cmbFontListTitle.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cmbFontListTitle.FormattingEnabled = true;
            this.cmbFontListTitle.Location = new Point(0x14c, 0x2b);
            this.cmbFontListTitle.Name = "cmbFontListTitle";
            this.cmbFontListTitle.Size = new Size(0xe3, 0x15);
            this.cmbFontListTitle.TabIndex = 0;
            this.cmbFontListTitle.SelectedIndexChanged += new EventHandler(this.cmbFontListTitle_SelectedIndexChanged);
            this.groupBox3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox3.Controls.Add(this.lblListText);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.isBoldListText);
            this.groupBox3.Controls.Add(this.fSizeListText);
            this.groupBox3.Controls.Add(this.cmbFontListText);
            this.groupBox3.Location = new Point(5, 0xb2);
            this.groupBox3.Margin = new Padding(3, 2, 3, 2);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new Padding(3, 2, 3, 2);
            this.groupBox3.Size = new Size(0x23e, 0x52);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "قلم ويژه چاپ متن هاي داخل ليست";
            this.lblListText.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblListText.BackColor = Color.White;
            this.lblListText.Location = new Point(0x13, 0x10);
            this.lblListText.Name = "lblListText";
            this.lblListText.Size = new Size(0x71, 0x35);
            this.lblListText.TabIndex = 5;
            this.lblListText.Text = "نمونه";
            this.lblListText.TextAlign = ContentAlignment.MiddleCenter;
            this.label7.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label7.Location = new Point(0x111, 0x18);
            this.label7.Name = "label7";
            this.label7.Size = new Size(0x38, 0x0f);
            this.label7.TabIndex = 4;
            this.label7.Text = "اندازه : ";
            this.label8.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label8.Location = new Point(0x1f6, 0x18);
            this.label8.Name = "label8";
            this.label8.Size = new Size(0x38, 0x0f);
            this.label8.TabIndex = 3;
            this.label8.Text = "قلم : ";
            this.isBoldListText.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.isBoldListText.Location = new Point(0xb2, 0x2b);
            this.isBoldListText.Name = "isBoldListText";
            this.isBoldListText.Size = new Size(0x41, 0x15);
            this.isBoldListText.TabIndex = 2;
            this.isBoldListText.Text = "ضخيم";
            this.isBoldListText.UseVisualStyleBackColor = true;
            this.isBoldListText.CheckedChanged += new EventHandler(this.isBoldListText_CheckedChanged);
            this.fSizeListText.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.fSizeListText.BackColor = SystemColors.Window;
            this.fSizeListText.BorderStyle = BorderStyle.FixedSingle;
            this.fSizeListText.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0xb2);
            this.fSizeListText.Location = new Point(0xf9, 0x2b);
            this.fSizeListText.MaxLength = 2;
            this.fSizeListText.Name = "fSizeListText";
            this.fSizeListText.ReadOnly = false;
            this.fSizeListText.ShowZeroValue = false;
            this.fSizeListText.Size = new Size(0x4d, 0x16);
            this.fSizeListText.TabIndex = 1;
            this.fSizeListText.TextAlign = HorizontalAlignment.Left;
            this.fSizeListText.UseAsCurrency = false;
            this.fSizeListText.Value = 0L;
            this.fSizeListText.ValueChanged += new NumberBox.ValueChangedCompletedEventHandler(this.fSizeListText_ValueChanged);
            this.cmbFontListText.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cmbFontListText.FormattingEnabled = true;
            this.cmbFontListText.Location = new Point(0x14c, 0x2b);
            this.cmbFontListText.Name = "cmbFontListText";
            this.cmbFontListText.Size = new Size(0xe3, 0x15);
            this.cmbFontListText.TabIndex = 0;
            this.cmbFontListText.SelectedIndexChanged += new EventHandler(this.cmbFontListText_SelectedIndexChanged);
            this.groupBox4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox4.Controls.Add(this.lblDate);
            this.groupBox4.Controls.Add(this.label10);
            this.groupBox4.Controls.Add(this.label11);
            this.groupBox4.Controls.Add(this.isBoldDate);
            this.groupBox4.Controls.Add(this.fSizeDate);
            this.groupBox4.Controls.Add(this.cmbFontDate);
            this.groupBox4.Location = new Point(5, 0x108);
            this.groupBox4.Margin = new Padding(3, 2, 3, 2);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Padding = new Padding(3, 2, 3, 2);
            this.groupBox4.Size = new Size(0x23e, 0x52);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "قلم ويژه چاپ تاريخ";
            this.lblDate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblDate.BackColor = Color.White;
            this.lblDate.Location = new Point(0x13, 0x10);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new Size(0x71, 0x35);
            this.lblDate.TabIndex = 5;
            this.lblDate.Text = "نمونه";
            this.lblDate.TextAlign = ContentAlignment.MiddleCenter;
            this.label10.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label10.Location = new Point(0x111, 0x18);
            this.label10.Name = "label10";
            this.label10.Size = new Size(0x38, 0x0f);
            this.label10.TabIndex = 4;
            this.label10.Text = "اندازه : ";
            this.label11.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label11.Location = new Point(0x1f6, 0x18);
            this.label11.Name = "label11";
            this.label11.Size = new Size(0x38, 0x0f);
            this.label11.TabIndex = 3;
            this.label11.Text = "قلم : ";
            this.isBoldDate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.isBoldDate.Location = new Point(0xb2, 0x2b);
            this.isBoldDate.Name = "isBoldDate";
            this.isBoldDate.Size = new Size(0x41, 0x15);
            this.isBoldDate.TabIndex = 2;
            this.isBoldDate.Text = "ضخيم";
            this.isBoldDate.UseVisualStyleBackColor = true;
            this.isBoldDate.CheckedChanged += new EventHandler(this.isBoldDate_CheckedChanged);
            this.fSizeDate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.fSizeDate.BackColor = SystemColors.Window;
            this.fSizeDate.BorderStyle = BorderStyle.FixedSingle;
            this.fSizeDate.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0xb2);
            this.fSizeDate.Location = new Point(0xf9, 0x2b);
            this.fSizeDate.MaxLength = 2;
            this.fSizeDate.Name = "fSizeDate";
            this.fSizeDate.ReadOnly = false;
            this.fSizeDate.ShowZeroValue = false;
            this.fSizeDate.Size = new Size(0x4d, 0x16);
            this.fSizeDate.TabIndex = 1;
            this.fSizeDate.TextAlign = HorizontalAlignment.Left;
            this.fSizeDate.UseAsCurrency = false;
            this.fSizeDate.Value = 0L;
            this.fSizeDate.ValueChanged += new NumberBox.ValueChangedCompletedEventHandler(this.fSizeDate_ValueChanged);
            this.cmbFontDate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cmbFontDate.FormattingEnabled = true;
            this.cmbFontDate.Location = new Point(0x14c, 0x2b);
            this.cmbFontDate.Name = "cmbFontDate";
            this.cmbFontDate.Size = new Size(0xe3, 0x15);
            this.cmbFontDate.TabIndex = 0;
            this.cmbFontDate.SelectedIndexChanged += new EventHandler(this.cmbFontDate_SelectedIndexChanged);
            this.groupBox5.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox5.Controls.Add(this.lblPrice);
            this.groupBox5.Controls.Add(this.label13);
            this.groupBox5.Controls.Add(this.label14);
            this.groupBox5.Controls.Add(this.isBoldPrice);
            this.groupBox5.Controls.Add(this.fSizePrice);
            this.groupBox5.Controls.Add(this.cmbFontPrice);
            this.groupBox5.Location = new Point(5, 350);
            this.groupBox5.Margin = new Padding(3, 2, 3, 2);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Padding = new Padding(3, 2, 3, 2);
            this.groupBox5.Size = new Size(0x23e, 0x52);
            this.groupBox5.TabIndex = 4;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "قلم ويژه چاپ مبالغ";
            this.lblPrice.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblPrice.BackColor = Color.White;
            this.lblPrice.Location = new Point(0x13, 0x10);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.Size = new Size(0x71, 0x35);
            this.lblPrice.TabIndex = 5;
            this.lblPrice.Text = "نمونه";
            this.lblPrice.TextAlign = ContentAlignment.MiddleCenter;
            this.label13.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label13.Location = new Point(0x111, 0x18);
            this.label13.Name = "label13";
            this.label13.Size = new Size(0x38, 0x0f);
            this.label13.TabIndex = 4;
            this.label13.Text = "اندازه : ";
            this.label14.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label14.Location = new Point(0x1f6, 0x18);
            this.label14.Name = "label14";
            this.label14.Size = new Size(0x38, 0x0f);
            this.label14.TabIndex = 3;
            this.label14.Text = "قلم : ";
            this.isBoldPrice.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.isBoldPrice.Location = new Point(0xb2, 0x2b);
            this.isBoldPrice.Name = "isBoldPrice";
            this.isBoldPrice.Size = new Size(0x41, 0x15);
            this.isBoldPrice.TabIndex = 2;
            this.isBoldPrice.Text = "ضخيم";
            this.isBoldPrice.UseVisualStyleBackColor = true;
            this.isBoldPrice.CheckedChanged += new EventHandler(this.isBoldPrice_CheckedChanged);
            this.fSizePrice.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.fSizePrice.BackColor = SystemColors.Window;
            this.fSizePrice.BorderStyle = BorderStyle.FixedSingle;
            this.fSizePrice.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0xb2);
            this.fSizePrice.Location = new Point(0xf9, 0x2b);
            this.fSizePrice.MaxLength = 2;
            this.fSizePrice.Name = "fSizePrice";
            this.fSizePrice.ReadOnly = false;
            this.fSizePrice.ShowZeroValue = false;
            this.fSizePrice.Size = new Size(0x4d, 0x16);
            this.fSizePrice.TabIndex = 1;
            this.fSizePrice.TextAlign = HorizontalAlignment.Left;
            this.fSizePrice.UseAsCurrency = false;
            this.fSizePrice.Value = 0L;
            this.fSizePrice.ValueChanged += new NumberBox.ValueChangedCompletedEventHandler(this.fSizePrice_ValueChanged);
            this.cmbFontPrice.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cmbFontPrice.FormattingEnabled = true;
            this.cmbFontPrice.Location = new Point(0x14c, 0x2b);
            this.cmbFontPrice.Name = "cmbFontPrice";
            this.cmbFontPrice.Size = new Size(0xe3, 0x15);
            this.cmbFontPrice.TabIndex = 0;
            this.cmbFontPrice.SelectedIndexChanged += new EventHandler(this.cmbFontPrice_SelectedIndexChanged);
            this.groupBox6.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox6.Controls.Add(this.lblSigner);
            this.groupBox6.Controls.Add(this.label16);
            this.groupBox6.Controls.Add(this.label17);
            this.groupBox6.Controls.Add(this.isBoldSigner);
            this.groupBox6.Controls.Add(this.fSizeSigner);
            this.groupBox6.Controls.Add(this.cmbFontSigner);
            this.groupBox6.Location = new Point(5, 0x1b4);
            this.groupBox6.Margin = new Padding(3, 2, 3, 2);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Padding = new Padding(3, 2, 3, 2);
            this.groupBox6.Size = new Size(0x23e, 0x52);
            this.groupBox6.TabIndex = 5;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "قلم ويژه چاپ امضاء کنندگان";
            this.lblSigner.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblSigner.BackColor = Color.White;
            this.lblSigner.Location = new Point(0x13, 0x10);
            this.lblSigner.Name = "lblSigner";
            this.lblSigner.Size = new Size(0x71, 0x35);
            this.lblSigner.TabIndex = 5;
            this.lblSigner.Text = "نمونه";
            this.lblSigner.TextAlign = ContentAlignment.MiddleCenter;
            this.label16.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label16.Location = new Point(0x111, 0x18);
            this.label16.Name = "label16";
            this.label16.Size = new Size(0x38, 0x0f);
            this.label16.TabIndex = 4;
            this.label16.Text = "اندازه : ";
            this.label17.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label17.Location = new Point(0x1f6, 0x18);
            this.label17.Name = "label17";
            this.label17.Size = new Size(0x38, 0x0f);
            this.label17.TabIndex = 3;
            this.label17.Text = "قلم : ";
            this.isBoldSigner.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.isBoldSigner.Location = new Point(0xb2, 0x2b);
            this.isBoldSigner.Name = "isBoldSigner";
            this.isBoldSigner.Size = new Size(0x41, 0x15);
            this.isBoldSigner.TabIndex = 2;
            this.isBoldSigner.Text = "ضخيم";
            this.isBoldSigner.UseVisualStyleBackColor = true;
            this.isBoldSigner.CheckedChanged += new EventHandler(this.isBoldSigner_CheckedChanged);
            this.fSizeSigner.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.fSizeSigner.BackColor = SystemColors.Window;
            this.fSizeSigner.BorderStyle = BorderStyle.FixedSingle;
            this.fSizeSigner.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0xb2);
            this.fSizeSigner.Location = new Point(0xf9, 0x2b);
            this.fSizeSigner.MaxLength = 2;
            this.fSizeSigner.Name = "fSizeSigner";
            this.fSizeSigner.ReadOnly = false;
            this.fSizeSigner.ShowZeroValue = false;
            this.fSizeSigner.Size = new Size(0x4d, 0x16);
            this.fSizeSigner.TabIndex = 1;
            this.fSizeSigner.TextAlign = HorizontalAlignment.Left;
            this.fSizeSigner.UseAsCurrency = false;
            this.fSizeSigner.Value = 0L;
            this.fSizeSigner.ValueChanged += new NumberBox.ValueChangedCompletedEventHandler(this.fSizeSigner_ValueChanged);
            this.cmbFontSigner.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cmbFontSigner.FormattingEnabled = true;
            this.cmbFontSigner.Location = new Point(0x14c, 0x2b);
            this.cmbFontSigner.Name = "cmbFontSigner";
            this.cmbFontSigner.Size = new Size(0xe3, 0x15);
            this.cmbFontSigner.TabIndex = 0;
            this.cmbFontSigner.SelectedIndexChanged += new EventHandler(this.cmbFontSigner_SelectedIndexChanged);
            this.groupBox7.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox7.Controls.Add(this.lblAllText);
            this.groupBox7.Controls.Add(this.label19);
            this.groupBox7.Controls.Add(this.label20);
            this.groupBox7.Controls.Add(this.isBoldAllText);
            this.groupBox7.Controls.Add(this.fSizeAllText);
            this.groupBox7.Controls.Add(this.cmbFontAllText);
            this.groupBox7.Location = new Point(5, 0x20a);
            this.groupBox7.Margin = new Padding(3, 2, 3, 2);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Padding = new Padding(3, 2, 3, 2);
            this.groupBox7.Size = new Size(0x23e, 0x52);
            this.groupBox7.TabIndex = 6;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "قلم ويژه چاپ ساير متن ها";
            this.lblAllText.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblAllText.BackColor = Color.White;
            this.lblAllText.Location = new Point(0x13, 0x10);
            this.lblAllText.Name = "lblAllText";
            this.lblAllText.Size = new Size(0x71, 0x35);
            this.lblAllText.TabIndex = 5;
            this.lblAllText.Text = "نمونه";
            this.lblAllText.TextAlign = ContentAlignment.MiddleCenter;
            this.label19.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label19.Location = new Point(0x111, 0x18);
            this.label19.Name = "label19";
            this.label19.Size = new Size(0x38, 0x0f);
            this.label19.TabIndex = 4;
            this.label19.Text = "اندازه : ";
            this.label20.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label20.Location = new Point(0x1f6, 0x18);
            this.label20.Name = "label20";
            this.label20.Size = new Size(0x38, 0x0f);
            this.label20.TabIndex = 3;
            this.label20.Text = "قلم : ";
            this.isBoldAllText.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.isBoldAllText.Location = new Point(0xb2, 0x2b);
            this.isBoldAllText.Name = "isBoldAllText";
            this.isBoldAllText.Size = new Size(0x41, 0x15);
            this.isBoldAllText.TabIndex = 2;
            this.isBoldAllText.Text = "ضخيم";
            this.isBoldAllText.UseVisualStyleBackColor = true;
            this.isBoldAllText.CheckedChanged += new EventHandler(this.isBoldAllText_CheckedChanged);
            this.fSizeAllText.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.fSizeAllText.BackColor = SystemColors.Window;
            this.fSizeAllText.BorderStyle = BorderStyle.FixedSingle;
            this.fSizeAllText.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0xb2);
            this.fSizeAllText.Location = new Point(0xf9, 0x2b);
            this.fSizeAllText.MaxLength = 2;
            this.fSizeAllText.Name = "fSizeAllText";
            this.fSizeAllText.ReadOnly = false;
            this.fSizeAllText.ShowZeroValue = false;
            this.fSizeAllText.Size = new Size(0x4d, 0x16);
            this.fSizeAllText.TabIndex = 1;
            this.fSizeAllText.TextAlign = HorizontalAlignment.Left;
            this.fSizeAllText.UseAsCurrency = false;
            this.fSizeAllText.Value = 0L;
            this.fSizeAllText.ValueChanged += new NumberBox.ValueChangedCompletedEventHandler(this.fSizeAllText_ValueChanged);
            this.cmbFontAllText.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cmbFontAllText.FormattingEnabled = true;
            this.cmbFontAllText.Location = new Point(0x14c, 0x2b);
            this.cmbFontAllText.Name = "cmbFontAllText";
            this.cmbFontAllText.Size = new Size(0xe3, 0x15);
            this.cmbFontAllText.TabIndex = 0;
            this.cmbFontAllText.SelectedIndexChanged += new EventHandler(this.cmbFontAllText_SelectedIndexChanged);
            this.button2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button2.Image = PrintingManager.Properties.Resources.Delete__Cancel_16;
            this.button2.ImageAlign = ContentAlignment.MiddleLeft;
            this.button2.Location = new Point(0x147, 0x26f);
            this.button2.Margin = new Padding(3, 2, 3, 2);
            this.button2.Name = "button2";
            this.button2.Size = new Size(0x45, 0x1b);
            this.button2.TabIndex = 9;
            this.button2.Text = "انصراف";
            this.button2.TextAlign = ContentAlignment.MiddleRight;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            this.button1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button1.Image = PrintingManager.Properties.Resources.OK_16;
            this.button1.ImageAlign = ContentAlignment.MiddleLeft;
            this.button1.Location = new Point(510, 0x26f);
            this.button1.Margin = new Padding(3, 2, 3, 2);
            this.button1.Name = "button1";
            this.button1.Size = new Size(0x45, 0x1b);
            this.button1.TabIndex = 7;
            this.button1.Text = "تائيد";
            this.button1.TextAlign = ContentAlignment.MiddleRight;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            this.button3.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button3.Image = PrintingManager.Properties.Resources.Change_16;
            this.button3.ImageAlign = ContentAlignment.MiddleLeft;
            this.button3.Location = new Point(0x192, 0x26f);
            this.button3.Margin = new Padding(3, 2, 3, 2);
            this.button3.Name = "button3";
            this.button3.Size = new Size(0x66, 0x1b);
            this.button3.TabIndex = 8;
            this.button3.Text = "تنظيمات کاغذ";
            this.button3.TextAlign = ContentAlignment.MiddleRight;
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new EventHandler(this.button3_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.LightSteelBlue;
            base.ClientSize = new Size(0x24f, 0x288);
            base.Controls.Add(this.button3);
            base.Controls.Add(this.groupBox7);
            base.Controls.Add(this.groupBox6);
            base.Controls.Add(this.groupBox5);
            base.Controls.Add(this.groupBox4);
            base.Controls.Add(this.groupBox3);
            base.Controls.Add(this.groupBox2);
            base.Controls.Add(this.button2);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.button1);
            this.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xb2);
            this.Margin = new Padding(3, 2, 3, 2);
            this.MinimizeBox = false;
            base.MinimumSize = new Size(0x25f, 0x2ae);
            base.Name = "frmSetPrintFonts";
            this.RightToLeft = RightToLeft.Yes;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "تنظيم قلم هاي چاپ";
            base.Load += new EventHandler(this.frmGetPrintTitles_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Toggling bold also rebuilds the preview. If no size has been entered yet, the guard in
        /// the preview handler makes the toggle show nothing.
        /// </summary>
        private void isBoldAllText_CheckedChanged(object sender, EventArgs e)
        {
            this.cmbFontAllText_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Passes a date bold change to the date preview.
        /// </summary>
        private void isBoldDate_CheckedChanged(object sender, EventArgs e)
        {
            this.cmbFontDate_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Passes a list text bold change to its preview.
        /// </summary>
        private void isBoldListText_CheckedChanged(object sender, EventArgs e)
        {
            this.cmbFontListText_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Passes a list title bold change to its preview.
        /// </summary>
        private void isBoldListTitle_CheckedChanged(object sender, EventArgs e)
        {
            this.cmbFontListTitle_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Passes a main title bold change to its preview.
        /// </summary>
        private void isBoldMainTitle_CheckedChanged(object sender, EventArgs e)
        {
            this.cmbFontMainTitle_Changed(sender, e);
        }

        /// <summary>
        /// Passes a price bold change to its preview.
        /// </summary>
        private void isBoldPrice_CheckedChanged(object sender, EventArgs e)
        {
            this.cmbFontPrice_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Passes a signer bold change to its preview.
        /// </summary>
        private void isBoldSigner_CheckedChanged(object sender, EventArgs e)
        {
            this.cmbFontSigner_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Fills every font list with the installed families before applying saved values. Setting
        /// Text selects a matching item, but it leaves SelectedIndex at -1 if the saved font is not
        /// installed on this machine, and validation then rejects that section.
        /// </summary>
        private void LoadFonts()
        {
            // Lists the font families installed on this machine. A font saved on another machine
            // may therefore be missing from the lists.
            InstalledFontCollection onlyIFC = new InstalledFontCollection();
            foreach (FontFamily family in onlyIFC.Families)
            {
                // The same name is added to all seven lists in one pass, so every list holds
                // identical items in the same order and at the same indexes.
                this.cmbFontMainTitle.Items.Add(family.Name);
                this.cmbFontListTitle.Items.Add(family.Name);
                this.cmbFontListText.Items.Add(family.Name);
                this.cmbFontDate.Items.Add(family.Name);
                this.cmbFontPrice.Items.Add(family.Name);
                this.cmbFontSigner.Items.Add(family.Name);
                this.cmbFontAllText.Items.Add(family.Name);
            }
            // Rows with an unknown Position are ignored, and a repeated Position overwrites the
            // earlier one. A missing column or a non-numeric FontSize throws here, inside the
            // constructor.
            foreach (DataRow row in PrintFontClass.LoadFonts().Rows)
            {
                // These Position names are the ones saveOptions writes, so a file saved by this
                // form loads back into the same sections.
                switch (row["Position"].ToString())
                {
                    case "MainTitle":
                        // The font name is set before the size, so the preview handler fired by
                        // the selection skips while the size is still 0. The preview is built once
                        // the size is known.
                        this.cmbFontMainTitle.Text = row["FontName"].ToString();
                        // Convert.ToInt32 turns "12" into 12, but it throws FormatException on ""
                        // or "12.5", and that exception escapes the constructor.
                        this.fSizeMainTitle.Value = Convert.ToInt32(row["FontSize"].ToString());
                        // Only the exact text "1" counts as bold. Any other value, including
                        // "true", leaves the box unchecked.
                        this.isBoldMainTitle.Checked = row["IsBold"].ToString().Equals("1");
                        break;

                    case "ListTitle":
                        // Each remaining case repeats the same three assignments in the same
                        // order: name first, then size, then bold.
                        this.cmbFontListTitle.Text = row["FontName"].ToString();
                        this.fSizeListTitle.Value = Convert.ToInt32(row["FontSize"].ToString());
                        this.isBoldListTitle.Checked = row["IsBold"].ToString().Equals("1");
                        break;

                    case "ListText":
                        this.cmbFontListText.Text = row["FontName"].ToString();
                        this.fSizeListText.Value = Convert.ToInt32(row["FontSize"].ToString());
                        this.isBoldListText.Checked = row["IsBold"].ToString().Equals("1");
                        break;

                    case "Date":
                        this.cmbFontDate.Text = row["FontName"].ToString();
                        this.fSizeDate.Value = Convert.ToInt32(row["FontSize"].ToString());
                        this.isBoldDate.Checked = row["IsBold"].ToString().Equals("1");
                        break;

                    case "Price":
                        this.cmbFontPrice.Text = row["FontName"].ToString();
                        this.fSizePrice.Value = Convert.ToInt32(row["FontSize"].ToString());
                        this.isBoldPrice.Checked = row["IsBold"].ToString().Equals("1");
                        break;

                    case "Signer":
                        this.cmbFontSigner.Text = row["FontName"].ToString();
                        this.fSizeSigner.Value = Convert.ToInt32(row["FontSize"].ToString());
                        this.isBoldSigner.Checked = row["IsBold"].ToString().Equals("1");
                        break;

                    case "AllText":
                        // The general text section is loaded last, following the same name, size,
                        // bold order as the other cases.
                        this.cmbFontAllText.Text = row["FontName"].ToString();
                        this.fSizeAllText.Value = Convert.ToInt32(row["FontSize"].ToString());
                        this.isBoldAllText.Checked = row["IsBold"].ToString().Equals("1");
                        break;
                }
            }
        }

        /// <summary>
        /// Writes the current control values with no checks of its own. button1_Click runs
        /// IsDataEntryValid first, so a zero size or an uninstalled font name is never saved from
        /// there.
        /// </summary>
        public void saveOptions()
        {
            // The table name and these four column names form the format that the LoadFonts loop
            // in this form reads back row by row.
            DataTable table = new DataTable("PrintFonts");
            table.Columns.Add("Position");
            table.Columns.Add("FontName");
            table.Columns.Add("FontSize");
            table.Columns.Add("IsBold");
            // One row is built per section, in the same order as the groups on the form. Each row
            // is created from the table, so it carries all four columns.
            DataRow row = table.NewRow();
            row["Position"] = "MainTitle";
            // The font list's text is saved as the family name. After validation it is one of the
            // listed installed families.
            row["FontName"] = this.cmbFontMainTitle.Text;
            // Sizes and flags are stored as text. LoadFonts parses them back with Convert.ToInt32
            // and compares the flag to "1".
            row["FontSize"] = this.fSizeMainTitle.Value.ToString();
            row["IsBold"] = this.isBoldMainTitle.Checked ? "1" : "0";
            table.Rows.Add(row);
            row = table.NewRow();
            row["Position"] = "ListTitle";
            row["FontName"] = this.cmbFontListTitle.Text;
            row["FontSize"] = this.fSizeListTitle.Value.ToString();
            row["IsBold"] = this.isBoldListTitle.Checked ? "1" : "0";
            table.Rows.Add(row);
            row = table.NewRow();
            row["Position"] = "ListText";
            row["FontName"] = this.cmbFontListText.Text;
            row["FontSize"] = this.fSizeListText.Value.ToString();
            row["IsBold"] = this.isBoldListText.Checked ? "1" : "0";
            table.Rows.Add(row);
            row = table.NewRow();
            row["Position"] = "Date";
            row["FontName"] = this.cmbFontDate.Text;
            row["FontSize"] = this.fSizeDate.Value.ToString();
            row["IsBold"] = this.isBoldDate.Checked ? "1" : "0";
            table.Rows.Add(row);
            row = table.NewRow();
            row["Position"] = "Price";
            row["FontName"] = this.cmbFontPrice.Text;
            row["FontSize"] = this.fSizePrice.Value.ToString();
            row["IsBold"] = this.isBoldPrice.Checked ? "1" : "0";
            table.Rows.Add(row);
            row = table.NewRow();
            row["Position"] = "Signer";
            row["FontName"] = this.cmbFontSigner.Text;
            row["FontSize"] = this.fSizeSigner.Value.ToString();
            row["IsBold"] = this.isBoldSigner.Checked ? "1" : "0";
            table.Rows.Add(row);
            row = table.NewRow();
            row["Position"] = "AllText";
            row["FontName"] = this.cmbFontAllText.Text;
            row["FontSize"] = this.fSizeAllText.Value.ToString();
            row["IsBold"] = this.isBoldAllText.Checked ? "1" : "0";
            table.Rows.Add(row);
            // This dataset becomes the fonts file. It may also receive the PaperSize table further
            // down.
            DataSet dataset = new DataSet();
            dataset.Tables.Add(table);
            // A single-row table holding page width, height, orientation and four margins, all
            // stored as text.
            DataTable table2 = new DataTable("PaperSize");
            table2.Columns.Add("Width");
            table2.Columns.Add("Height");
            table2.Columns.Add("IsLandscape");
            table2.Columns.Add("MarginTop");
            table2.Columns.Add("MarginBottom");
            table2.Columns.Add("MarginLeft");
            table2.Columns.Add("MarginRight");
            row = table2.NewRow();
            // Reads straight from the paper form's controls, which hold whatever was last entered
            // in that dialog, or whatever that form loaded in its own constructor if the dialog
            // was never opened.
            row["Width"] = this.frmPaper.paperWidth.Value.ToString();
            row["Height"] = this.frmPaper.paperHeight.Value.ToString();
            // Orientation is stored as "1" or "0", like IsBold. Only the landscape button is
            // saved, and button3 sets the portrait button to its opposite.
            row["IsLandscape"] = this.frmPaper.rdoLandscape.Checked ? "1" : "0";
            row["MarginTop"] = this.frmPaper.marginTop.Value.ToString();
            row["MarginBottom"] = this.frmPaper.marginBottom.Value.ToString();
            row["MarginLeft"] = this.frmPaper.marginLeft.Value.ToString();
            row["MarginRight"] = this.frmPaper.marginRight.Value.ToString();
            table2.Rows.Add(row);
            // Exact, case-sensitive string comparison of paths. When the paper settings share the
            // fonts file, the PaperSize table goes into that single dataset. Otherwise the
            // separate paper file would be written first and then overwritten by the fonts write
            // at the end.
            if (this.PaperSizeFileName.Equals(PrintManagment.GetPrintFontsFileName()))
            {
                // The fonts file then holds both tables, and no separate paper file is written.
                dataset.Tables.Add(table2);
            }
            else
            {
                // Rebuilds the paper file by keeping every table except PaperSize and appending
                // the new one, so other tables stored in that file survive the save.
                DataSet set2 = new DataSet();
                // If the paper file does not exist yet, it is created holding only the PaperSize
                // table.
                if (File.Exists(this.PaperSizeFileName))
                {
                    // Nothing catches an exception from reading or unpacking this file. If one
                    // occurs, saveOptions stops before the fonts file is written, and
                    // button1_Click never sets winState or closes the form.
                    DataSet set3 = DataPackerPrint.UnpackData(File.ReadAllBytes(this.PaperSizeFileName));
                    foreach (DataTable table3 in set3.Tables)
                    {
                        // The comparison is exact and case-sensitive. A table named with different
                        // casing is kept alongside the new PaperSize table.
                        if (!table3.TableName.Equals("PaperSize"))
                        {
                            // A DataTable can belong to only one DataSet, so each table read from
                            // set3 is copied before being added to set2.
                            set2.Tables.Add(table3.Copy());
                        }
                    }
                }
                // The new PaperSize table is added after the kept tables, so it comes last in the
                // rebuilt file.
                set2.Tables.Add(table2.Copy());
                // The paper file is replaced in full with the rebuilt set of tables.
                File.WriteAllBytes(this.PaperSizeFileName, DataPackerPrint.PackDataSet(set2));
            }
            // The fonts file is always written after the paper file, and it holds the seven
            // PrintFonts rows plus PaperSize when both share one file.
            File.WriteAllBytes(PrintManagment.GetPrintFontsFileName(), DataPackerPrint.PackDataSet(dataset));
            // Called only after the fonts file has been written, so anything it reads from that
            // file sees the new values. Its returned table is not used here.
            PrintFontClass.LoadFonts();
        }

        /// <summary>
        /// Checks the sections top to bottom, focusing the first empty font or non-positive size
        /// and stopping there. Each section gets the same message, so the focused control shows
        /// which one failed.
        /// </summary>
        private bool IsDataEntryValid()
        {
            // A SelectedIndex of -1 covers both an untouched list and text typed into the list
            // that matches no installed family. For example, typing a misspelled name is rejected
            // here.
            if (this.cmbFontMainTitle.SelectedIndex == -1)
            {
                this.cmbFontMainTitle.Focus();
                MessageBox.Show("قلم را انتخاب نمائيد");
                return false;
            }
            // A blank box reads as 0 and is rejected. MaxLength 2 caps accepted sizes at 99.
            if (this.fSizeMainTitle.Value <= 0L)
            {
                this.fSizeMainTitle.Focus();
                MessageBox.Show("اندازه قلم را مشخص نمائيد");
                return false;
            }
            if (this.cmbFontListTitle.SelectedIndex == -1)
            {
                this.cmbFontListTitle.Focus();
                MessageBox.Show("قلم را انتخاب نمائيد");
                return false;
            }
            if (this.fSizeListTitle.Value <= 0L)
            {
                this.fSizeListTitle.Focus();
                MessageBox.Show("اندازه قلم را مشخص نمائيد");
                return false;
            }
            if (this.cmbFontListText.SelectedIndex == -1)
            {
                this.cmbFontListText.Focus();
                MessageBox.Show("قلم را انتخاب نمائيد");
                return false;
            }
            if (this.fSizeListText.Value <= 0L)
            {
                this.fSizeListText.Focus();
                MessageBox.Show("اندازه قلم را مشخص نمائيد");
                return false;
            }
            if (this.cmbFontDate.SelectedIndex == -1)
            {
                this.cmbFontDate.Focus();
                MessageBox.Show("قلم را انتخاب نمائيد");
                return false;
            }
            if (this.fSizeDate.Value <= 0L)
            {
                this.fSizeDate.Focus();
                MessageBox.Show("اندازه قلم را مشخص نمائيد");
                return false;
            }
            if (this.cmbFontPrice.SelectedIndex == -1)
            {
                this.cmbFontPrice.Focus();
                MessageBox.Show("قلم را انتخاب نمائيد");
                return false;
            }
            if (this.fSizePrice.Value <= 0L)
            {
                this.fSizePrice.Focus();
                MessageBox.Show("اندازه قلم را مشخص نمائيد");
                return false;
            }
            if (this.cmbFontSigner.SelectedIndex == -1)
            {
                this.cmbFontSigner.Focus();
                MessageBox.Show("قلم را انتخاب نمائيد");
                return false;
            }
            if (this.fSizeSigner.Value <= 0L)
            {
                this.fSizeSigner.Focus();
                MessageBox.Show("اندازه قلم را مشخص نمائيد");
                return false;
            }
            if (this.cmbFontAllText.SelectedIndex == -1)
            {
                this.cmbFontAllText.Focus();
                MessageBox.Show("قلم را انتخاب نمائيد");
                return false;
            }
            if (this.fSizeAllText.Value <= 0L)
            {
                this.fSizeAllText.Focus();
                MessageBox.Show("اندازه قلم را مشخص نمائيد");
                return false;
            }
            // Paper settings are checked last. On failure the paper dialog is opened, but false is
            // still returned, so the user must press OK again after fixing it.
            if (!this.frmPaper.IsDataEntryValid())
            {
                // The paper dialog opens modally here. When it closes, control returns to this
                // method, which reports failure.
                this.frmPaper.ShowDialog();
                return false;
            }
            return true;
        }

        /// <summary>
        /// OK button. It saves only when every section and the paper settings pass validation.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (this.IsDataEntryValid())
            {
                // If saveOptions throws, the lines below do not run, so the dialog stays open and
                // winState is not set.
                this.saveOptions();
                // Set only after a successful save. Cancel and the window close box leave winState
                // unchanged, so callers can tell a confirmed save from a dismissal.
                this.winState = WinStates.Next;
                base.Close();
            }
        }

        /// <summary>
        /// Cancel button. It closes without calling saveOptions, so neither file is written.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Opens the paper form and keeps its edits only if that form reports Next.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            // Reopens the same paper form each time, so confirmed edits persist until saveOptions
            // reads them; Cancel puts back the values the form had when it opened.
            frmSetPaperSize p = this.frmPaper;
            // The paper size selection, all six numeric values and the orientation are captured
            // before the dialog opens, so they can be restored.
            int size = p.cmbPaperSize.SelectedIndex;
            long w = p.paperWidth.Value, h = p.paperHeight.Value, top = p.marginTop.Value, bottom = p.marginBottom.Value, left = p.marginLeft.Value, right = p.marginRight.Value;
            bool landscape = p.rdoLandscape.Checked;
            // Reset to Cancel first, so a Next left over from an earlier confirmation does not
            // count. Only a Next set during this opening keeps the edits.
            p.winState = WinStates.Cancel;
            p.ShowDialog();
            if (p.winState == WinStates.Next)
                return;
            // The paper size index is restored before the numbers, so the captured width and
            // height are assigned last and become the final values.
            p.cmbPaperSize.SelectedIndex = size;
            p.paperWidth.Value = w;
            p.paperHeight.Value = h;
            p.rdoLandscape.Checked = landscape;
            // Both radio buttons are set explicitly, keeping exactly one orientation checked after
            // the restore.
            p.rdoPortrate.Checked = !landscape;
            p.marginTop.Value = top;
            p.marginBottom.Value = bottom;
            p.marginLeft.Value = left;
            p.marginRight.Value = right;
        }
    }
}
