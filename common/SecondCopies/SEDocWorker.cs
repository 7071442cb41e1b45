/*
 * Abstract base with no state or logic; each subclass must implement all three document and
 * account operations.
 */
using common;
namespace common
{
    public abstract class SEDocWorker
    {
        /// <summary>
        /// What the DeleteFromRelated flag changes is left to each subclass.
        /// </summary>
        public abstract void DeleteDoc(long docId, bool DeleteFromRelated);
        public abstract void CreateStudentPaymentDoc(long PayDate);
        public abstract void LoadAccounts();          
    }   
}
