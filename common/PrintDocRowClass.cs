/*
 * Holds one printable document row, amounts included, as strings with an isLeft flag.
 */
namespace common
{
    public class PrintDocRowClass
    {
        public string creditor;
        public string debtor;
        public string detail;
        public string title;
        public string code;
        public string rowIndex;
        public bool isLeft;
        /// <summary>
        /// Copies each argument into the field of the same name; the fields stay public and can be
        /// changed afterwards.
        /// </summary>
        public PrintDocRowClass(string creditor, string debtor,
            string detail, string title, string code,
            string rowIndex, bool isLeft)
        {
            this.creditor = creditor;
            this.debtor = debtor;
            this.detail = detail;
            this.title = title;
            this.code = code;
            this.rowIndex = rowIndex;
            this.isLeft = isLeft;
        }
    }
}
