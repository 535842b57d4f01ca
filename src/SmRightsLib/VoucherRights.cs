/*
 * For a non-admin user, returns the session's branch list as held; for an admin, returns every
 * dmdvcs code, trimmed, sorted and joined with commas.
 */
using System.Collections.Generic;
using System.Data;
using FA.Global;

namespace SmRightsLib
{
    public class VoucherRights
    {
        public static string GetBranchRights()
        {
            if (!Session.Is_Admin) return Session.Branches;
            DataSet ds = new DataSet();
            Sql.SQLRetrieve(Public.cn, "SELECT ma_dvcs FROM dmdvcs ORDER BY ma_dvcs", "dmdvcs", ref ds);
            List<string> branches = new List<string>();
            foreach (DataRow row in ds.Tables["dmdvcs"].Rows)
                branches.Add(Public.Get_String(row["ma_dvcs"]).Trim());
            return string.Join(",", branches.ToArray());
        }
    }
}
