using System;
using System.Data;
using System.IO;

using System.Windows.Forms;
namespace DashboardExport
{
    internal class CSVParser{

        public static DataTable ParseCSV(string path)
        {
            // Null means the file is missing, while an empty table can mean the read failed.
            if (!File.Exists(path))
                return null;

            string full = Path.GetFullPath(path);
            string file = Path.GetFileName(full);
            string dir = Path.GetDirectoryName(full);

            //create the "connection string"
            string connString = "Provider=Microsoft.Jet.OLEDB.4.0;" +
                                "Data Source=\"" + dir + "\\\";" +
                                "Extended Properties=\"text;HDR=No;FMT=Delimited\"";

            //create the database query
            string query = "SELECT * FROM [" + file.Replace("]", "]]") + "]";

            //create a DataTable to hold the query results
            DataTable dTable = new DataTable();

            //create an OleDbDataAdapter to execute the query
            System.Data.OleDb.OleDbDataAdapter dAdapter
                    = new System.Data.OleDb.OleDbDataAdapter(query, connString);

            // An InvalidOperationException is swallowed, so callers get a partly filled or empty
            // table; other OLE DB errors still propagate.
            try
            {
                //fill the DataTable
                dAdapter.Fill(dTable);
            }
            catch (InvalidOperationException)
            {
            }

            dAdapter.Dispose();

            return dTable;
        }
    }

}
