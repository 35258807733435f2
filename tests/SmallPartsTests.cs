/*
 * Tests the CSV parser, spreadsheet row buffering, per-tab row counters, the photo-size tool and
 * the support history lookup, using in-memory data or a temporary folder.
 */
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using DashboardExport;
using SendToSupport;
using Xunit;

namespace FrontEnd.Tests
{
    public class DashboardExportTests
    {
        [Fact]
        public void ParseCSV_reads_quoted_fields_into_F_columns()
        {
            using (TestFolder folder = new TestFolder())
            {
                // Neither line is a header, so both become rows in columns named F1, F2 and so on.
                // A doubled quote inside a quoted field becomes one quote, and the comma stays in
                // the field.
                string file = folder.File("tabs.csv", "1,\"a, \"\"b\"\"\",c\r\n2,,d\r\n");
                DataTable table = CSVParser.ParseCSV(file);
                Assert.Equal(2, table.Rows.Count);
                Assert.Equal("F2", table.Columns[1].ColumnName);
                Assert.Equal("a, \"b\"", table.Rows[0][1]);
                // An empty unquoted field becomes DBNull rather than an empty string.
                Assert.Equal(System.DBNull.Value, table.Rows[1][1]);
                Assert.Equal("d", table.Rows[1][2]);
                // A missing file gives null rather than an exception.
                Assert.Null(CSVParser.ParseCSV(Path.Combine(folder.Path, "missing.csv")));
            }
        }

        [Fact]
        public void SpreadSheetRows_drops_a_repeated_row_of_the_same_tab_only()
        {
            SpreadSheetRows rows = new SpreadSheetRows();
            // The second "1" merge adds nothing because it repeats that tab's content, while the
            // same content under tab "2" is stored.
            foreach (string tab in new string[] { "1", "1", "2" })
            {
                rows.SaveToTempRows(tab, 0, "x");
                rows.mergeTempRowsIntoDataBase();
            }
            rows.SaveToTempRows("1", 0, "y");
            rows.SaveToTempRows("1", 0, "z");
            rows.SaveToTempRows("1", 150, "dropped");
            // Of this batch only one row arrives: row 0 holds "z", which replaced "y", and row 150
            // yields nothing.
            rows.mergeTempRowsIntoDataBase();
            Assert.Equal(3, rows.Rows.Count);
            Assert.Equal(new string[] { "1", "2", "1" }, rows.Rows.ConvertAll(r => r.tab).ToArray());
            Assert.Equal("z", rows.Rows[2].cells[0]);
        }

        [Fact]
        public void tabRow_counts_from_the_first_start_and_leaves_unknown_tabs_at_10()
        {
            tabRow rows = new tabRow();
            // The second setStart is ignored, so counting runs from 5 to 6.
            rows.setStart("1", 5);
            rows.setStart("1", 20);
            rows.incrementRow("1");
            rows.incrementRow("2");
            Assert.Equal(6, rows.getRow("1"));
            // A tab with no start stays at 10 even after an increment.
            Assert.Equal(10, rows.getRow("2"));
        }
    }

    public class ImageSizeTests
    {
        [Fact]
        public void Writes_height_then_width_of_each_jpg_in_both_folders()
        {
            using (TestFolder folder = new TestFolder())
            {
                // Main takes two photo folders, then the output folder; it is private, hence the
                // reflection below.
                string[] dirs = { Path.Combine(folder.Path, "w"), Path.Combine(folder.Path, "n"), Path.Combine(folder.Path, "out") };
                foreach (string d in dirs)
                    Directory.CreateDirectory(d);
                using (Bitmap b = new Bitmap(40, 30))
                    b.Save(Path.Combine(dirs[0], "First.jpg"), ImageFormat.Jpeg);
                using (Bitmap b = new Bitmap(20, 10))
                    b.Save(Path.Combine(dirs[1], "second.jpg"), ImageFormat.Jpeg);
                folder.File("n/notes.txt", "not a photo");

                typeof(ImageSize.Program).GetMethod("Main", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, new object[] { dirs });

                // Each jpg gives img("lower-cased name","height","width") after a space. A 40×30
                // bitmap gives "30","40", and notes.txt is skipped.
                Assert.Equal(" img(\"first.jpg\",\"30\",\"40\"). img(\"second.jpg\",\"10\",\"20\").", File.ReadAllText(Path.Combine(dirs[2], "Photos.Data")));
            }
        }
    }

    public class SendToSupportTests
    {
        [Fact]
        public void getItemFromName_gives_the_first_match_or_empty()
        {
            historys h = new historys();
            h.lines.Add(new historyItem("a", "first"));
            h.lines.Add(new historyItem("a", "second"));
            Assert.Equal("first", h.getItemFromName("a"));
            // Lookup is case-sensitive; the first matching line wins, and no match gives "".
            Assert.Equal("", h.getItemFromName("A"));
        }
    }
}
