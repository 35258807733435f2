using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DashboardExport
{
    public class SpreadSheetRow
    {
        public string tab; //Tab number on spreadsheet (1,2,3...)
        public string[] cells; //Row cells in an array

        public SpreadSheetRow(string Tab)
        {
            tab = Tab;
            // Fixed at 150 cells; writes to column 150 or higher are silently dropped by
            // SaveToTempRows.
            cells = new string[150]; //Creates an empty array for the contents of the rows
        }
    }

    public class tabRow
    {
        public List<RowOnTab> tabs = new List<RowOnTab>(); //Every tab will have its own RowOnTab object in this list

        /// <summary>
        /// Only the first call per tab sets its start row; later calls with a different Row are
        /// ignored, so the count is never reset.
        /// </summary>
        public void setStart(string Tab, int Row)
        {
            bool exists = false;
            foreach (RowOnTab tabObj in tabs)
            { //Begins finding if the tab already exists
                if (tabObj.tab == Tab)
                { //If it exists, no further actions are necessary
                    exists = true;
                    break;
                }
            }
            if (!exists) tabs.Add(new RowOnTab(Tab, Row)); //And creates it
        }

        public int getRow(string Tab)
        {
            // Tabs never registered with setStart always report 10, and incrementRow does nothing
            // for them, so repeated writes land on the same row.
            int row = 10; //If none of the tabs is found, returns initial row where data should be written
            foreach (RowOnTab tabObj in tabs)
            {
                if (tabObj.tab == Tab)
                {
                    row = tabObj.row; //If the tab is found, returns next row on that tab where data should be written
                }
            }
            return row;
        }

        /// <summary>
        /// Has no effect on a tab that setStart has not added.
        /// </summary>
        public void incrementRow(string Tab)
        {
            foreach (RowOnTab tabObj in tabs)
            {
                if (tabObj.tab == Tab)
                {
                    tabObj.incrementRow(); //Increments the first blank row by 1
                }
            }
        }
    }
    public class RowOnTab
    {
        public int row; //First blank row on a tab
        public string tab; //Name or number of the tab

        public RowOnTab(string Tab, int Row)
        {
            row = Row;
            tab = Tab;
        }

        public void incrementRow()
        {
            row += 1;
        }
    }


    public class SpreadSheetRows
    {
        public List<SpreadSheetRow> Rows = new List<SpreadSheetRow>(); //Creates a collection of SpreadSheetRow
        private List<SpreadSheetRow> TemporaryRowsCollection = new List<SpreadSheetRow>(); //Temporarily saves this collection

        public SpreadSheetRows()
        {
            //A rows object is initialized

        }

        /// <summary>
        /// A row is a duplicate only if it has the same tab and every cell matches by position,
        /// nulls included; the search is linear, so many rows make adding slow.
        /// </summary>
        public void AddUniqueRow(SpreadSheetRow NewRow)
        {
            bool exists = false;
            foreach (SpreadSheetRow Sheet in Rows)
            {
                //Searches if row already exists in that sheet

                if ((Sheet.tab == NewRow.tab) && (Sheet.cells.SequenceEqual(NewRow.cells)))
                {
                    exists = true;
                    break;
                }
            }
            if (!exists)
            {
                Rows.Add(NewRow); //Adds it if it doesnt exist
            }
        }

        /// <summary>
        /// Call this once a row is complete, since SaveToTempRows keeps only one pending row per
        /// tab and overwrites its cells.
        /// </summary>
        public void mergeTempRowsIntoDataBase()
        {
            foreach (SpreadSheetRow row in TemporaryRowsCollection)
            {
                AddUniqueRow(row); //Adds unsaved rows to the collection
            }
            TemporaryRowsCollection.Clear(); //And empties the temporary list
        }
        /// <summary>
        /// A second value for the same tab and column replaces the first one until the rows are
        /// merged.
        /// </summary>
        public void SaveToTempRows(string tab, int column, string value){
            bool exists = false;
            foreach (SpreadSheetRow row in TemporaryRowsCollection)
                { //Begins finding if the tab already exists
                    if (tab == row.tab)
                    { //If it exists, tries to save the retrieved value
                        if (column < row.cells.Length){
                            row.cells[column] = value;
                        }
                        exists = true;
                        break;
                    }
                }
            if (!exists) {
                SpreadSheetRow SheetRow = new SpreadSheetRow(tab); //Creates a new blank row for a tab
                if (column < SheetRow.cells.Length)
                {
                    SheetRow.cells[column] = value; //And tries to save the retrieved value
                }
                TemporaryRowsCollection.Add(SheetRow); //Adds this as a new temporary row
            }
        }


    }
}
