/*
 * Edits one row of Signer: a start date and five name and post pairs. A signerId of -1 starts a
 * new set with today's date; otherwise the row is loaded into the boxes. Saving validates the date
 * and first name, inserts or updates the row, logs the event and sets windowState to
 * vars.NEXT_STATE, after which the caller can read getSignerId and getStartDate.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using common;

namespace AccountingEngin
{
    /// <summary>
    /// تعريف يا ويرايش يک مجموعه امضاء کنندگان (جدول Signer): تاريخ شروع و تا 5 نام و سمت.
    /// signerId = -1 يعني مجموعه جديد؛ پس از ثبت، windowState برابر vars.NEXT_STATE است
    /// </summary>
    public class frmDefineSigners : Form
    {
        /// <summary>
        /// Stays at the cancel state unless a save succeeds, so closing the form any other way
        /// reads as cancelled.
        /// </summary>
        public int windowState = vars.CANCEL_STATE;
        public TextBox Name1, Name2, Name3, Name4, Name5;
        public TextBox Post1, Post2, Post3, Post4, Post5;
        private System.FaDate faStartDate;
        private Button btnOk;
        private Button btnCancel;
        private long signerId;
        private long orgId;

        public frmDefineSigners(long signerId, long orgId)
        {
            this.signerId = signerId;
            this.orgId = orgId;
            InitializeComponent();
            loadData();
        }

        private void InitializeComponent()
        {
            this.faStartDate = new System.FaDate();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            TextBox[] names = new TextBox[5], posts = new TextBox[5];
            Label lbl = new Label();
            lbl.Text = "تاريخ شروع";
            lbl.Location = new Point(300, 15);
            lbl.AutoSize = true;
            this.Controls.Add(lbl);
            this.faStartDate.Location = new Point(140, 10);
            this.faStartDate.Name = "faStartDate";
            this.Controls.Add(this.faStartDate);
            for (int i = 0; i < 5; i++)
            {
                Label l = new Label();
                l.Text = "امضاء کننده " + (i + 1) + " (نام/سمت)";
                l.Location = new Point(300, 50 + i * 30);
                l.AutoSize = true;
                names[i] = new TextBox();
                names[i].Name = "Name" + (i + 1);
                names[i].Location = new Point(150, 47 + i * 30);
                names[i].Width = 140;
                posts[i] = new TextBox();
                posts[i].Name = "Post" + (i + 1);
                posts[i].Location = new Point(10, 47 + i * 30);
                posts[i].Width = 130;
                this.Controls.Add(l);
                this.Controls.Add(names[i]);
                this.Controls.Add(posts[i]);
            }
            Name1 = names[0]; Name2 = names[1]; Name3 = names[2]; Name4 = names[3]; Name5 = names[4];
            Post1 = posts[0]; Post2 = posts[1]; Post3 = posts[2]; Post4 = posts[3]; Post5 = posts[4];
            this.btnOk.Text = "ثبت";
            this.btnOk.Name = "btnOk";
            this.btnOk.Location = new Point(300, 205);
            this.btnOk.Click += new EventHandler(btnOk_Click);
            this.btnCancel.Text = "انصراف";
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Location = new Point(10, 205);
            this.btnCancel.Click += delegate { this.Close(); };
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(178)));
            this.ClientSize = new Size(420, 240);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.RightToLeft = RightToLeft.Yes;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "تعريف امضاء کنندگان";
            this.Name = "frmDefineSigners";
        }

        /// <summary>
        /// The arrays let loops pair index i with the columns Name(i+1) and Post(i+1).
        /// </summary>
        private TextBox[] Names { get { return new TextBox[] { Name1, Name2, Name3, Name4, Name5 }; } }
        private TextBox[] Posts { get { return new TextBox[] { Post1, Post2, Post3, Post4, Post5 }; } }

        private void loadData()
        {
            if (signerId == -1)
            {
                faStartDate.SetDate(DateTimeManager.GetNowDateLong());
                return;
            }
            DBAccess db = commonFunction.getDB("Signer");
            db.SetCondition("ID=@signerId");
            db.AddParameter("signerId", signerId);
            faStartDate.SetDate(db.GetLong("StartDate"));
            for (int i = 0; i < 5; i++)
            {
                Names[i].Text = db.GetString("Name" + (i + 1));
                Posts[i].Text = db.GetString("Post" + (i + 1));
            }
            db.Clear();
        }

        public long getStartDate()
        {
            return faStartDate.GetDateLong();
        }

        public long getSignerId()
        {
            return signerId;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (!faStartDate.IsValidDate())
            {
                FarsiMSGBox.Show("تاريخ شروع را بطور صحيح وارد نمائيد");
                return;
            }
            // Only the first signer is required; the other boxes may be empty and are saved as
            // empty strings.
            if (Name1.Text.Trim().Equals(""))
            {
                Name1.Focus();
                FarsiMSGBox.Show("نام امضاء کننده اول را وارد نمائيد");
                return;
            }
            DBAccess db = commonFunction.getDB("Signer");
            db.AddLong("StartDate", getStartDate());
            for (int i = 0; i < 5; i++)
            {
                db.AddString("Name" + (i + 1), Names[i].Text.Trim());
                db.AddString("Post" + (i + 1), Posts[i].Text.Trim());
            }
            // isNew is taken before signerId is replaced, so the log records Create for a new set
            // and Edit for an existing one.
            bool isNew = signerId == -1;
            if (isNew)
            {
                signerId = db.GetProperValue("ID");
                db.AddLong("ID", signerId);
                // orgId is written only on insert; an update leaves the row's organization as it
                // was.
                db.AddLong("orgId", orgId);
                db.Insert();
            }
            else
            {
                db.SetCondition("ID=@signerId");
                db.AddParameter("signerId", signerId);
                db.Update();
            }
            db.Clear();
            EventsLogManager.SaveEvent(new EventsLogClass("امضاء کنندگان", "ثبت امضاء کنندگان", signerId, signerId,
                isNew ? EventLogOperation.Create : EventLogOperation.Edit));
            // Set before Close so the caller sees NEXT_STATE once the dialog returns.
            windowState = vars.NEXT_STATE;
            this.Close();
        }
    }
}
