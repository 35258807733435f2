// Stand-in for the Jet OLE DB text driver ("text;HDR=No;FMT=Delimited"), which exists on Windows only.
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Text;

namespace System.Data.OleDb
{
    /// <summary>
    /// Reads the comma-delimited file named in the query from the folder in the connection
    /// string's Data Source. There is no header row, so the columns are F1, F2, ... and an empty
    /// field is DBNull, as the driver gives them.
    /// </summary>
    internal class OleDbDataAdapter : IDisposable
    {
        private readonly string path;

        public OleDbDataAdapter(string selectCommandText, string selectConnectionString)
        {
            DbConnectionStringBuilder conn = new DbConnectionStringBuilder();
            conn.ConnectionString = selectConnectionString;
            string dir = ((string)conn["Data Source"]).TrimEnd('\\', '/');
            int start = selectCommandText.IndexOf('[') + 1;
            string file = selectCommandText.Substring(start, selectCommandText.LastIndexOf(']') - start).Replace("]]", "]");
            path = Path.Combine(dir, file);
        }

        public int Fill(DataTable dataTable)
        {
            List<List<string>> rows = parse(File.ReadAllText(path));
            foreach (List<string> fields in rows)
            {
                while (dataTable.Columns.Count < fields.Count)
                    dataTable.Columns.Add("F" + (dataTable.Columns.Count + 1));
                DataRow row = dataTable.NewRow();
                for (int i = 0; i < fields.Count; i++)
                    row[i] = fields[i] == "" ? (object)DBNull.Value : fields[i];
                dataTable.Rows.Add(row);
            }
            return rows.Count;
        }

        /// <summary>
        /// A field in double quotes may hold commas, line breaks and "" for a quote.
        /// </summary>
        private static List<List<string>> parse(string text)
        {
            List<List<string>> rows = new List<List<string>>();
            List<string> fields = new List<string>();
            StringBuilder field = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (quoted)
                {
                    if (c != '"')
                        field.Append(c);
                    else if (i + 1 < text.Length && text[i + 1] == '"')
                        field.Append(text[++i]);
                    else
                        quoted = false;
                }
                else if (c == '"')
                    quoted = true;
                else if (c == ',')
                {
                    fields.Add(field.ToString());
                    field.Clear();
                }
                else if (c == '\n' || c == '\r')
                {
                    if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n')
                        i++;
                    fields.Add(field.ToString());
                    field.Clear();
                    rows.Add(fields);
                    fields = new List<string>();
                }
                else
                    field.Append(c);
            }
            if (field.Length > 0 || fields.Count > 0)
            {
                fields.Add(field.ToString());
                rows.Add(fields);
            }
            return rows;
        }

        public void Dispose()
        {
        }
    }
}
