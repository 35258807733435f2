using System;
using System.Data;
using DashboardExport;

namespace DashboardExample
{
    /// <summary>
    /// Usage: DashboardExample.exe file.csv
    /// The first column names each row's tab; the rows are kept once per tab and numbered from
    /// each tab's first blank row.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            DataTable table = CSVParser.ParseCSV(args[0]);
            if (table == null)
            {
                Console.WriteLine(args[0] + " does not exist");
                return;
            }

            SpreadSheetRows rows = new SpreadSheetRows();
            foreach (DataRow r in table.Rows)
            {
                for (int column = 1; column < table.Columns.Count; column++)
                {
                    rows.SaveToTempRows(r[0].ToString(), column - 1, r[column].ToString());
                }
                rows.mergeTempRowsIntoDataBase();
            }

            tabRow nextRow = new tabRow();
            foreach (SpreadSheetRow row in rows.Rows)
            {
                nextRow.setStart(row.tab, 10);
                Console.WriteLine(row.tab + "\t" + nextRow.getRow(row.tab) + "\t" + string.Join(",", row.cells, 0, table.Columns.Count - 1));
                nextRow.incrementRow(row.tab);
            }
        }
    }
}
