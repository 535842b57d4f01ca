/*
 * Holds the state of one report run in static fields. The constructor stores the report file, the
 * data and the printer chosen on the print form, and clears the variables and drReportData, so
 * variables must be set after it. ShowReport and PrintReport build a fresh Report from that state
 * on each call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using FA.Global;
using ReportStandIn;

namespace solib
{
	public class reportlib
	{
		public static DataTable dtReports;
		public static DataRow drReportData;
		static Dictionary<string, object> vars = new Dictionary<string, object>();
		static string rptFile = "";
		static string printer = "";
		static DataSet data = new DataSet();

		public reportlib(print frm, string rptFile, DataSet ds)
		{
			reportlib.rptFile = rptFile;
			data = ds;
			printer = frm.cboPrinterList.Text;
			vars = new Dictionary<string, object>();
			drReportData = null;
		}

		public static void InitComboReport(ComboBox combo, string sysId)
		{
			DataSet ds = new DataSet();
			Sql.SQLRetrieve(Public.syscn, "SELECT rep_file, " + (Public.M_LAN == "V" ? "rep_title_v" : "rep_title_e") + " AS title FROM reports WHERE form = '"
				+ sysId.Replace("'", "''") + "' ORDER BY rep_order", "reports", ref ds);
			// dtReports falls back to an empty table when nothing was read, so its rows stay in
			// step with the combo's items.
			dtReports = ds.Tables["reports"] ?? new DataTable("reports");
			combo.Items.Clear();
			foreach (DataRow r in dtReports.Rows)
				combo.Items.Add(Public.Get_String(r["title"]));
			if (combo.Items.Count > 0) combo.SelectedIndex = 0;
		}

		public static void InitComboPrinterList(ComboBox combo)
		{
			combo.Items.Clear();
			combo.Items.AddRange(Report.Printers);
			combo.SelectedIndex = 0;
		}

		public static void SetReportVar(string name, object value)
		{
			vars[name] = value;
		}

		public static void SetReportVars(string sysId)
		{
			DataSet ds = new DataSet();
			Sql.SQLRetrieve(Public.syscn, "SELECT var_name, var_value FROM reportvars WHERE form = '" + sysId.Replace("'", "''") + "'", "reportvars", ref ds);
			// Variables already set through SetReportVar keep their values; table entries only
			// fill names that are not yet present.
			if (ds.Tables["reportvars"] != null)
				foreach (DataRow r in ds.Tables["reportvars"].Rows)
					if (!vars.ContainsKey(Public.Get_String(r["var_name"])))
						vars[Public.Get_String(r["var_name"])] = r["var_value"];
		}

		static Report Current()
		{
			return new Report(rptFile, drReportData, vars, data);
		}

		public static void ShowReport()
		{
			Current().Preview();
		}

		public static void PrintReport(int copies)
		{
			string folder = Public.Setting("PrintFolder");
			// Output goes to the PrintFolder setting, or to prints when that is unset, under the
			// application's base directory.
			Current().Print(copies, printer, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder == "" ? "prints" : folder));
		}
	}
}
