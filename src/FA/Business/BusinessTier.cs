/*
 * Base business object that carries sort, grouping and filter strings for the Ph and Ct parts, a
 * row limit, and the outcome of the last call; ReadData returns null and SaveData does nothing
 * until a subclass overrides them.
 */
using System;
using System.Data;

namespace FA.Business
{
    public class BusinessTier
    {
        public string PhOrder { get; set; }
        public string CtOrder { get; set; }
        public string PhGroup { get; set; }
        public string CtGroup { get; set; }
        public string PhWhere { get; set; }
        public string CtWhere { get; set; }
        public int First { get; set; }
        public Exception Exception { get; set; }
        public int AffectedRecords { get; set; }

        public BusinessTier()
        {
            // Starts at -1, the value that DataTier.ReadData treats as no row limit.
            First = -1;
        }

        public virtual DataSet ReadData()
        {
            return null;
        }

        public virtual void SaveData(DataSet dsDataSet)
        {
        }
    }
}
