/*
 * Prints the minutes of one financial council session as paged output. The constructor loads the
 * session's discussion text, its decision titles wrapped into printable lines and its cheques, and
 * logs a print event. On each page the header draws the titles and the session's times and date.
 * The content then draws the discussion once, as many decision lines as fit above the footer
 * reserve, and, once every decision line is out, as many cheque rows as fit. decisionIndex and
 * chequeIndex carry progress from page to page, and the sections share the cursor fields X, Y, W
 * and H, so each one draws from wherever the one before left Y.
 */
using System;
using System.Collections.Generic;
using System.Text;
using common;
using AccountingEngin;

namespace accounting.report
{
    public class rptSessions : PrintManager
    {
        /// <summary>
        /// ارتفاع پاصفحه
        /// </summary>
        const int FOOTER_HEIGHT = 70;
        /// <summary>
        /// کد مدرسه
        /// </summary>
        long orgId = 0;
        /// <summary>
        /// شماره سال مالي
        /// </summary>
        int fiscalYearId = 0;
        /// <summary>
        /// شماره جلسه
        /// </summary>
        long sessionId = 0;
        /// <summary>
        /// موقعيت افقي X 
        /// </summary>
        int X = 0;
        /// <summary>
        /// موقعيت عمودي Y 
        /// </summary>
        int Y = 0;
        /// <summary>
        /// عرض متن
        /// </summary>
        int W = 0;
        /// <summary>
        /// ارتفاع متن
        /// </summary>
        int H = 0;
        /// <summary>
        /// تصميم فعلي
        /// </summary>
        int decisionIndex = 0;
        /// <summary>
        /// چک فعلي
        /// </summary>
        int chequeIndex = 0;
        /// <summary>
        /// Set after the first printContent call, so the discussion section appears on the first
        /// page only.
        /// </summary>
        bool CommentPrinted = false;
        /// <summary>
        /// Gates printFooter. Once a section has printed it stays true for later pages, and it is
        /// cleared only on a page with no decisions that fits no cheque rows.
        /// </summary>
        bool footerMustBePrinted = false;
        /// <summary>
        /// متن مذاکرات
        /// </summary>
        string comment = "";
        /// <summary>
        /// آرايه تصميمات
        /// </summary>
        string[] decisions = null;
        /// <summary>
        /// Cheques of the session from ChequeManager. Null leaves the cheque section out, and
        /// chequeIndex counts how many have been printed.
        /// </summary>
        ChequeClass[] cheques = null;
        /// <summary>
        /// Filled by printHeader and read by printFooter to look up signers, so the header must run
        /// before the footer for this date to be set.
        /// </summary>
        long sessionDate = 0;
        /// <summary>
        /// سازنده کلاس
        /// </summary>
        /// <param name="doc">عمليات چاپ</param>
        /// <param name="orgId">کد مدرسه</param>
        /// <param name="fiscalYearId">کد سال مالي</param>
        /// <param name="sessionId">کد جلسه</param>
        /// <param name="paperType">کاغذ گزارش</param>
        public rptSessions(System.Drawing.Printing.PrintPageEventArgs doc, long orgId, int fiscalYearId, long sessionId, PaperTypeClass paperType)
            : base(doc, paperType)
        {
            this.orgId = orgId;
            this.fiscalYearId = fiscalYearId;
            this.sessionId = sessionId;
            footerMustBePrinted = false;
            // Everything the pages need, apart from the header fields, is read once here, so
            // building the report also records a print event.
            loadData();
        }
        /// <summary>
        /// بازيابي اطلاعات
        /// </summary>
        void loadData()
        {
            // Resetting both cursors makes a fresh load start from the first decision line and the
            // first cheque.
            decisionIndex = 0;
            chequeIndex = 0;

            DBAccess db = commonFunction.getDB("sessions");
            db.SetCondition("sessionId=" + sessionId.ToString());
            comment = db.GetString("comment");
            long sessionNo = db.GetLong("sessionNo");

            // The same DBAccess is pointed at sessionDecisions, so the condition has to be set
            // again for that table.
            db.SetTableName("sessionDecisions");
            db.SetCondition("sessionId=" + sessionId.ToString());
            System.Data.DataSet ds = db.GetDataSet();
            if (!commonFunction.isDataSetEmpty(ds))
            {
                List<string> arrDecisions = new List<string>();
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    // Each title is wrapped to the paper width minus 20, the width it is later
                    // printed at. decisions and decisionIndex therefore count wrapped lines, not
                    // decisions: a title that wraps to three lines adds three entries.
                    string[] temp = PrintManagment.SpliteText(PrintFontClass.fontAllText, commonFunction.getFarsiText(ds.Tables[0].Rows[i]["title"].ToString()), paperType.Width - 20);
                    foreach (string str in temp)
                        arrDecisions.Add(str);
                }
                // With no lines, decisions stays null, which printDecisions, printCheques and
                // hasNextPage treat as having no decision section.
                if (arrDecisions.Count > 0)
                {
                    decisions = arrDecisions.ToArray();
                }
            }
            db.Clear();
            //---------------------------------------------------------------
            EventsLogManager.SaveEvent(new EventsLogClass("جلسات شوراي مالي", comment, sessionId, sessionNo, EventLogOperation.print));
            //---------------------------------------------------------------
            ChequeManager chequeMger = new ChequeManager();
            cheques = chequeMger.getSessionCheques(sessionId);
        }
        /// <summary>
        /// چاپ سرصفحه
        /// </summary>
        public override void printHeader()
        {
            //---------------------------
            //چاپ عنوان و تنظيمات  نمايش متن
            H = PrintManagment.GetTextHeight(PrintFontClass.fontMainTitle, " ");
            // The header restarts at the page origin F_X, F_Y on every page, discarding the Y left
            // by the previous page.
            X = F_X;
            Y = F_Y;
            W = paperType.Width;
            printCenter("بسمه تعالي", PrintFontClass.fontMainTitle, X, Y, W, H);
            Y += H;
            printCenter("صورتجلسه شوراي مالي آموزشگاه", PrintFontClass.fontMainTitle, X, Y, W, H);
            Y += H;
            string orgTitle = SchoolAccounting.Properties.Settings.Default.currentOrgTitle;
            printCenter(commonFunction.getFarsiText(orgTitle), PrintFontClass.fontMainTitle, X, Y, W, H);
            //---------------------
            DBAccess db = commonFunction.getDB("sessions");
            db.SetCondition("sessionId=" + sessionId.ToString());
            //---------------------
            X = F_X;
            Y += H;
            W = paperType.Width;
            // The session number is read from the same sessions row that printComment and
            // printFooter select by sessionId.
            string text = "اداره آموزش و پرورش : " + SchoolAccounting.Properties.Settings.Default.regionName + "        " + SchoolAccounting.Properties.Settings.Default.stateName + "       جلسه شماره : " + commonFunction.getFarsiText(db.GetInt("sessionNo").ToString());
            printRight(text, PrintFontClass.fontAllText, X, Y, W, H);

            //-----------
            H = PrintManagment.GetTextHeight(PrintFontClass.fontAllText, " ");

            Y += H;
            X = F_X;
            printCenter("", PrintFontClass.fontAllText, X, Y, W, H, true);
            // The row is split into ninths and filled from the left with value, label pairs; the
            // date value takes 40 extra and its label gives it back, and the day value is 20
            // narrower with the final label 20 wider.
            W = paperType.Width / 9;
            //------------
            printRight(commonFunction.getFarsiText(db.GetString("endTime")), PrintFontClass.fontDate, X, Y, W, H);
            X += W; printLeft("ساعت پايان :", PrintFontClass.fontAllText, X, Y, W, H);
            X += W; printRight(commonFunction.getFarsiText(db.GetString("startTime")), PrintFontClass.fontDate, X, Y, W, H);
            X += W; printLeft("ساعت شروع :", PrintFontClass.fontAllText, X, Y, W, H);
            X += W;
            // With a paper width of 900, the cells are 100, 100, 100, 100, then 140 for the date,
            // then 100, 80, 80 and 100, which sums back to 900.
            W = W + 40;
            // Kept in the field because printFooter needs it to choose the signers valid on that
            // date.
            sessionDate = db.GetLong("sessionDate");
            printRight(commonFunction.getFarsiText(DateTimeManager.ChangeDate(sessionDate)), PrintFontClass.fontDate, X, Y, W, H);
            X += W; W = W - 40;
            printLeft("تاريخ :", PrintFontClass.fontAllText, X, Y, W, H);
            X += W; W = W - 20;
            printRight(db.GetString("sessionDay"), PrintFontClass.fontAllText, X, Y, W, H);
            X += W;
            printLeft("روز :", PrintFontClass.fontAllText, X, Y, W, H);
            X += W; W = W + 20;
            printRight("زمان جلسه :", PrintFontClass.fontAllText, X, Y, W, H);
            X += W;

            // Leaves Y below the time row and H at body text height, which printComment uses to
            // size its section.
            Y += H;
            db.Clear();
            //--------------
        }

        private void printComment()
        {
            DBAccess db = commonFunction.getDB("sessions");
            db.SetCondition("sessionId=" + sessionId.ToString());
            //---------------------
            X = F_X;
            W = paperType.Width;
            // Sized in body-text rows: a title, ten rows of discussion and one more. The
            // discussion gets this fixed area whatever its length and never continues on another
            // page.
            printCenter("", PrintFontClass.fontAllText, X, Y, W, H * 12, true);
            H = PrintManagment.GetTextHeight(PrintFontClass.fontMainTitle, " ");
            printRight("الف - مشروح مذاکرات", PrintFontClass.fontMainTitle, X, Y, W, H);
            Y += H;
            H = PrintManagment.GetTextHeight(PrintFontClass.fontAllText, " ");
            H = H * 10;
            printRight(comment, PrintFontClass.fontAllText, X, Y, W - 20, H);
            Y += H;
            H = PrintManagment.GetTextHeight(PrintFontClass.fontAllText, " ");

            db.Clear();
            // Adds a blank row before the decisions section.
            Y += H;
            footerMustBePrinted = true;
        }

        private void printDecisions()
        {
            if (decisions == null) return;
            // Every wrapped line was already printed on earlier pages.
            if (decisionIndex == decisions.Length) return;
            DBAccess db = commonFunction.getDB("sessions");
            db.SetCondition("sessionId=" + sessionId.ToString());
            //---------------------
            X = F_X;
            W = paperType.Width;
            //-- محاسبه تعداد تصميمات پيش بيني شده
            int restOfDecisions = decisions.Length - decisionIndex;

            int decisionCount = restOfDecisions;
            while (Y + (decisionCount + 1) * H + FOOTER_HEIGHT > paperHeight) decisionCount--;
            // When not even one line fits, nothing is drawn and footerMustBePrinted is left
            // unchanged; the same lines are tried again on the next page.
            if (decisionCount <= 0)
            {
                db.Clear();
                return;
            }
            // The area spans the fitted lines plus two rows, and the title inside it is drawn at
            // main-title height.
            printCenter("", PrintFontClass.fontAllText, X, Y, W, (decisionCount + 2) * H, true);
            H = PrintManagment.GetTextHeight(PrintFontClass.fontMainTitle, " ");
            printRight("ب - تصميمات اتخاذ شده", PrintFontClass.fontMainTitle, X, Y, W, H);
            Y += H;
            H = PrintManagment.GetTextHeight(PrintFontClass.fontAllText, " ");

            for (int i = 0; i < decisionCount; i++)
            {
                printRight(decisions[decisionIndex], PrintFontClass.fontAllText, X, Y, W - 20, H);
                decisionIndex++;
                Y += H;
            }
            footerMustBePrinted = true;
            db.Clear();
        }

        private void printCheques()
        {
            //-- بررسي چاپ تصميمات
            if (decisions != null)
            {
                // Cheques wait until the last decision line is out, so a page that still carries
                // leftover decisions never starts the cheque section.
                if (decisionIndex < decisions.Length) return;
            }
            if (cheques == null)
            {
                // Without cheques, only a blank row is added below the decisions.
                Y = Y + H;
                return;
            }
            if (chequeIndex == cheques.Length) return;

            DBAccess db = commonFunction.getDB("cheques");
            string condition = "(sessionId=" + sessionId.ToString() + ")";
            db.SetCondition(condition);

            // Cheque ids come from the cheques table for this session, and getDocNos turns them
            // into the document numbers quoted in the lead-in sentence.
            long[] arrChequeId = db.GetLongArray("chequeId");
            ChequeManager chequeMger = new ChequeManager();


            string ckm = "بر اساس تصميم(هاي) گرفته شده،  فاکتور(هاي) ضميمه سند(اسناد) شماره  " +
                           chequeMger.getDocNos(arrChequeId, orgId, fiscalYearId) + " بررسي و صدور چک يا چک هاي ";

            // The lead-in is wrapped to the same width as the decisions and is reprinted in full
            // on every page that continues the cheques.
            string[] arrCK = PrintManagment.SpliteText(PrintFontClass.fontAllText, commonFunction.getFarsiText(ckm), paperType.Width - 20);

            //---------------------
            X = F_X;
            Y = Y + H;
            W = paperType.Width;
            //-- محاسبه تعداد چک هاي قابل چاپ
            int restOfCheques = cheques.Length - chequeIndex;

            int chequesCount = restOfCheques;
            while (Y + (chequesCount + 2 + arrCK.Length) * H + FOOTER_HEIGHT > paperHeight) chequesCount--;
            if (chequesCount <= 0)
            {
                db.Clear();
                // A page that fits no cheque rows and has no decisions gets no signature block; the
                // cheques move to the next page.
                if (decisions == null) footerMustBePrinted = false;
                return;
            }
            footerMustBePrinted = true;
            // The area is one row taller than the fitted content, covering the title, the lead-in,
            // the cheque rows and the closing sentence.
            printCenter("", PrintFontClass.fontAllText, X, Y, W, (chequesCount + 3 + arrCK.Length) * H, true);
            H = PrintManagment.GetTextHeight(PrintFontClass.fontMainTitle, " ");
            printRight("ج - تائيد اسناد و صدور چک", PrintFontClass.fontMainTitle, X, Y, W, H);
            Y += H;
            H = PrintManagment.GetTextHeight(PrintFontClass.fontAllText, " ");

            for (int i = 0; i < arrCK.Length; i++)
            {
                printRight(arrCK[i], PrintFontClass.fontAllText, X, Y, W - 20, H);
                Y += H;
            }

            for (int i = 0; i < chequesCount; i++)
            {
                // The ordinal uses chequeIndex + 1, so numbering continues across pages instead of
                // restarting at 1.
                printRight(commonFunction.getFarsiText("-" + Convert.ToString(chequeIndex + 1)), PrintFontClass.fontAllText, X, Y, W - 20, H);
                string ch = "چک به شماره سريال " + cheques[chequeIndex].serialNo.ToString() + " و به مبلغ " +
                commonFunction.changeToCurencyText(cheques[chequeIndex].amount.ToString()) +
                "  و به تاريخ " + DateTimeManager.ChangeDate(cheques[chequeIndex].issueDate);

                ch = commonFunction.getFarsiText(ch);
                // The description is given W - 50 against the ordinal's W - 20 at the same X and
                // Y, so its text ends 30 units short of the ordinal's area.
                printRight(ch, PrintFontClass.fontAllText, X, Y, W - 50, H);
                chequeIndex++;
                Y += H;
            }
            db.Clear();
            //----------------------
            string ck = "مورد تائيد اعضاي شوراي مالي مي باشد";
            // The closing approval sentence is printed on every page that prints cheque rows, not
            // only after the last one.
            printRight(ck, PrintFontClass.fontAllText, X, Y, W, H);
            Y += H;

            //------------------------
            Y += H;
        }
        /// <summary>
        /// چاپ گزارش
        /// </summary>
        public override void printContent()
        {
            // Order matters here: the decision and cheque sections both start from the Y that the
            // earlier sections left on the same page.
            if (!CommentPrinted)
            {
                printComment();
                CommentPrinted = true;
            }
            printDecisions();
            printCheques();
        }
        /// <summary>
        /// چاپ پاصفحه
        /// </summary>
        public override void printFooter()
        {
            // Pages where no section has set the flag yet get no signer block.
            if (!footerMustBePrinted) return;
            X = F_X;
            W = paperType.Width;
            DBAccess db = commonFunction.getDB("sessions");
            db.SetCondition("sessionId=" + sessionId.ToString());
            //------------

            X = F_X;
            // This width is replaced by Width / realCount whenever signers are found.
            W = paperType.Width / 6;
            H = PrintManagment.GetTextHeight(PrintFontClass.fontAllText, " ");
            #region اضافه كردن امضاگر ها
            //-- بارگزاري محل امضاها--------------------------
            SchoolAccounting.BasicTablesManager btm = new SchoolAccounting.BasicTablesManager();
            int realCount = 0;
            // realCount comes back by reference and sets the column width. On a width of 900 with
            // realCount 3, each column is 300, and signers with an empty name take no column.
            SignerClass signerObj = btm.GetSigners(orgId, sessionDate, ref realCount);
            if (signerObj != null)
            {
                W = paperType.Width / realCount;
                if (!signerObj.Name1.Equals(""))
                {
                    // The post goes on the row at Y and the name one row below it. Y is where the
                    // content ended, so the block follows the last section rather than sitting at
                    // a fixed bottom position.
                    printCenter(signerObj.Post1, PrintFontClass.fontSigner, X, Y, W, H);
                    printCenter(signerObj.Name1, PrintFontClass.fontSigner, X, Y + H, W, H);
                    X = X + W;
                }
                if (!signerObj.Name2.Equals(""))
                {
                    printCenter(signerObj.Post2, PrintFontClass.fontSigner, X, Y, W, H);
                    printCenter(signerObj.Name2, PrintFontClass.fontSigner, X, Y + H, W, H);
                    X = X + W;
                }
                if (!signerObj.Name3.Equals(""))
                {
                    printCenter(signerObj.Post3, PrintFontClass.fontSigner, X, Y, W, H);
                    printCenter(signerObj.Name3, PrintFontClass.fontSigner, X, Y + H, W, H);
                    X = X + W;
                }
                if (!signerObj.Name4.Equals(""))
                {
                    printCenter(signerObj.Post4, PrintFontClass.fontSigner, X, Y, W, H);
                    printCenter(signerObj.Name4, PrintFontClass.fontSigner, X, Y + H, W, H);
                    X = X + W;
                }
                if (!signerObj.Name5.Equals(""))
                {
                    printCenter(signerObj.Post5, PrintFontClass.fontSigner, X, Y, W, H);
                    printCenter(signerObj.Name5, PrintFontClass.fontSigner, X, Y + H, W, H);
                    X = X + W;
                }
            }
            //------------------------
            #endregion

            db.Clear();
        }
        /// <summary>
        /// بررسي وجود صفحه بعدي
        /// </summary>
        /// <returns>با موفقيت/ شکست -> (بازگشت مقدار صحيح/غلط)</returns>
        public override bool hasNextPage()
        {
            // Cheques decide when present, since they finish only after every decision line.
            // Otherwise the decisions decide, and with neither list the report stops after one
            // page.
            if (cheques != null)
                if (chequeIndex == cheques.Length) return false; else return true;
            else if (decisions != null)
                if (decisionIndex == decisions.Length) return false; else return true;
            else return false;

        }
    }
}
