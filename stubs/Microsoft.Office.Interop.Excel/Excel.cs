// Stand-in for Excel automation (Microsoft.Office.Interop.Excel). Excel is a host program that
// does not run here, so this holds only the members that Cellular Beam calls, in forms that the
// same calls compile against with the real interop assembly. Workbooks.Open reads the workbook
// (xls, xlsx or xlsm) for real with ExcelDataReader; each worksheet's used range is its rows as
// read, with the values that Excel's Value2 gives (numbers as double, text as string).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ExcelDataReader;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public Application()
        {
            Workbooks = new Workbooks();
        }

        public Workbooks Workbooks { get; private set; }

        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        public Workbook Open(string Filename)
        {
            List<Worksheet> sheets = new List<Worksheet>();
            using (FileStream stream = File.Open(Filename, FileMode.Open, FileAccess.Read))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
            {
                do
                {
                    List<object[]> rows = new List<object[]>();
                    while (reader.Read())
                    {
                        object[] row = new object[reader.FieldCount];
                        for (int column = 0; column < row.Length; column++)
                            row[column] = reader.GetValue(column);
                        rows.Add(row);
                    }
                    sheets.Add(new Worksheet(rows));
                } while (reader.NextResult());
            }
            return new Workbook(sheets);
        }
    }

    public class Workbook
    {
        internal Workbook(List<Worksheet> sheets)
        {
            Worksheets = new Sheets(sheets);
        }

        public Sheets Worksheets { get; private set; }

        public void Close(object SaveChanges)
        {
        }
    }

    public class Sheets
    {
        private readonly List<Worksheet> sheets;

        internal Sheets(List<Worksheet> sheets)
        {
            this.sheets = sheets;
        }

        /// <summary>
        /// Worksheets are numbered from 1, as in Excel.
        /// </summary>
        public object this[object Index]
        {
            get { return sheets[Convert.ToInt32(Index) - 1]; }
        }
    }

    public class Worksheet
    {
        internal Worksheet(List<object[]> rows)
        {
            UsedRange = new Range(rows);
        }

        public Range UsedRange { get; private set; }
    }

    public class Range
    {
        private readonly object[,] values;

        /// <summary>
        /// The cells as a two-dimensional array whose rows and columns are numbered from 1, as
        /// Excel hands them over. An empty cell is null.
        /// </summary>
        internal Range(List<object[]> rows)
        {
            int columns = rows.Count == 0 ? 0 : rows.Max(row => row.Length);
            values = (object[,])Array.CreateInstance(typeof(object), new[] { rows.Count, columns }, new[] { 1, 1 });
            for (int r = 0; r < rows.Count; r++)
                for (int c = 0; c < rows[r].Length; c++)
                    values[r + 1, c + 1] = rows[r][c];
        }

        public object Value2
        {
            get { return values; }
        }
    }

    public enum XlFileFormat
    {
    }
}
