/*
 * Prints a one-page cheque-issue authorization for a single cheque. All drawing happens in
 * printHeader, which loads the cheque and writes two centered title lines, then a column of
 * right-aligned label-value lines. Each line moves a shared Y cursor down by the current line
 * height. The content and footer sections print nothing, and hasNextPage always ends the job after
 * the first page.
 */
using System;
using common;
using System.Drawing.Printing;
using AccountingEngin;

namespace accounting.report
{
    public class rptChequeCertificate : PrintManager
    {
        /// <summary>
        /// Drawing cursor, reset to the page origin at the start of printHeader and advanced
        /// downward after every printed line.
        /// </summary>
        int X, Y;
        /// <summary>
        /// Print width taken from the paper type, and the line height of the font currently in use.
        /// </summary>
        int W, H;
        /// <summary>
        /// Cheque to print; -1 until the constructor sets it.
        /// </summary>
        long chequeId = -1;


        public rptChequeCertificate(PrintPageEventArgs doc, long chequeId, PaperTypeClass paperType)
            :
                base(doc, paperType)
        {
            this.chequeId = chequeId;
        }

        public override void printHeader()
        {

            // Heights come from measuring a single space, so each line takes one font-height step.
            H = PrintManagment.GetTextHeight(PrintFontClass.fontMainTitle, " ");
            W = this.paperType.Width;
            X = F_X;
            Y = F_Y;

            ChequeManager cheqMng = new ChequeManager();
            ChequeClass cheq = cheqMng.getCheque(chequeId);
            // An unknown cheque leaves the page blank; the cursor has been reset but nothing is
            // drawn.
            if (cheq == null)
                return;
            string orgTitle = SchoolAccounting.Properties.Settings.Default.currentOrgTitle;

            string regionName = SchoolAccounting.Properties.Settings.Default.regionName;
            // The amount appears twice on one line: digit form with a currency suffix here, and
            // spelled-out words below.
            string amount = commonFunction.getCharactricalOfNumber(cheq.amount) + " ريال";
            string amountWord = commonFunction.getFarsiText(
                commonFunction.changeToCurencyText(cheq.amount.ToString()));
            string issueCharacter = commonFunction.getFarsiText(
                commonFunction.getCharactricalOfDate(cheq.issueDate));
            string issueDate = commonFunction.getFarsiText(System.DateTimeManager.ChangeDate(cheq.issueDate));
            string CertificateLetterDate = commonFunction.getFarsiText(System.DateTimeManager.ChangeDate(cheq.CertificateLetterDate));
            string CertificateLetterNo = commonFunction.getFarsiText(cheq.CertificateLetterNo);
            string certificateNo = commonFunction.getFarsiText(cheq.serialNo.ToString());
            base.printCenter("مجوز صدور چک", PrintFontClass.fontMainTitle,
                X, Y, W, H, false);
            Y += H;
            base.printCenter(regionName, PrintFontClass.fontMainTitle,
                X, Y, W, H, false);
            Y += H;
            // The second step leaves an empty line between the titles and the detail lines.
            Y += H;
            // The detail lines use the smaller body font, so the step size is re-measured before
            // the cursor moves again.
            H = PrintManagment.GetTextHeight(PrintFontClass.fontAllText, " ");

            String text = "کد آموزشگاه : " + commonFunction.getFarsiText(SchoolAccounting.Properties.Settings.Default.currentOrgId.ToString());
            base.printRight(text, PrintFontClass.fontAllText, X, Y, W, H, false);
            Y += H;
            text = "نام آموزشگاه : " + orgTitle;
            base.printRight(text, PrintFontClass.fontAllText, X, Y, W, H, false);
            Y += H;
            text = "شماره مجوز : " + CertificateLetterNo;
            base.printRight(text, PrintFontClass.fontAllText, X, Y, W, H, false);
            Y += H;
            text = "تاريخ نامه مجوز : " + CertificateLetterDate;
            base.printRight(text, PrintFontClass.fontAllText, X, Y, W, H, false);
            Y += H;
            text = "شماره سريال چک : " + certificateNo;
            base.printRight(text, PrintFontClass.fontAllText, X, Y, W, H, false);
            Y += H;

            text = "تاريخ چک : " + issueDate;
            base.printRight(text, PrintFontClass.fontAllText, X, Y, W, H, false);
            Y += H;


            text = "مبلغ چک : " + amountWord + "    " + amount;
            base.printRight(text, PrintFontClass.fontAllText, X, Y, W, H, false);
            Y += H;


        }

        public override void printContent()
        {
        }

        public override void printFooter()
        {
        }

        /// <summary>
        /// Always false, so the authorization never runs past one page.
        /// </summary>
        public override bool hasNextPage()
        {
            return false;
        }

    }
}
