/*
 * Holds a fiscal year's id and title, with start and end dates held as long values.
 */
namespace common
{
    public class FiscalYearClass
    {
        public long fiscalYearId;

        public string title;
        public long startDate;
        public long endDate;
    }
}
