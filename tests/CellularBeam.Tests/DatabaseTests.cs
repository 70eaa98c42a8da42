using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace CellularBeam.Tests
{
    /// <summary>
    /// SelectSection queries tbl_H through Jet, which does not run here, so these read the shipped
    /// dBase IV tables directly and hold them to what SelectSection and the section dialog expect
    /// of them.
    /// </summary>
    public class DatabaseTests
    {
        private static readonly string[] Properties =
            { "WEIGHT", "D", "BF", "TW", "TF", "R", "A", "IX", "IY", "RX", "RY", "ZX", "ZY" };

        /// <summary>
        /// The field names, and each record as text by field, of a dBase table.
        /// </summary>
        private static List<Dictionary<string, string>> Read(string file, out List<string> names)
        {
            byte[] data = File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "database", file));
            int records = BitConverter.ToInt32(data, 4);
            int header = BitConverter.ToInt16(data, 8);
            int length = BitConverter.ToInt16(data, 10);
            names = new List<string>();
            List<int> widths = new List<int>();
            for (int at = 32; data[at] != 0x0D; at += 32)
            {
                names.Add(Encoding.ASCII.GetString(data, at, 11).TrimEnd('\0'));
                widths.Add(data[at + 16]);
            }
            List<Dictionary<string, string>> rows = new List<Dictionary<string, string>>();
            for (int r = 0; r < records; r++)
            {
                int at = header + r * length + 1;
                Dictionary<string, string> row = new Dictionary<string, string>();
                for (int f = 0; f < names.Count; at += widths[f], f++)
                    row[names[f]] = Encoding.ASCII.GetString(data, at, widths[f]).Trim();
                rows.Add(row);
            }
            return rows;
        }

        private static double Number(Dictionary<string, string> row, string name)
        {
            return double.Parse(row[name], CultureInfo.InvariantCulture);
        }

        [Fact]
        public void SectionTablesMeetSelectSection()
        {
            List<string> h, i;
            List<Dictionary<string, string>> rows = Read("tbl_H.dbf", out h);
            Read("tbl_I.dbf", out i);

            // SelectSection reads column 1 as the name and columns 2 to 14 as the properties.
            Assert.Equal(new[] { "H_NUMBER", "H_NAME" }.Concat(Properties).Concat(new[] { "EN_MN", "EN_VN", "AISC_MN", "AISC_VN" }), h);
            Assert.Equal(new[] { "I_NUMBER", "I_NAME" }.Concat(Properties), i);

            // ORDER BY H_NUMBER DESC meets the lightest section first, and each one after it
            // carries more, so the first row that passes both filters is the lightest that does.
            List<Dictionary<string, string>> order = rows.OrderByDescending(row => Number(row, "H_NUMBER")).ToList();
            for (int r = 1; r < order.Count; r++)
                foreach (string name in new[] { "WEIGHT", "EN_MN", "EN_VN", "AISC_MN", "AISC_VN" })
                    Assert.True(Number(order[r], name) > Number(order[r - 1], name), name + " of " + order[r]["H_NAME"]);

            // The heaviest holds the limits that SelectSection checks before it queries.
            Dictionary<string, string> heaviest = order.Last();
            Assert.Equal(6015.66, Number(heaviest, "EN_MN"));
            Assert.Equal(6015.66, Number(heaviest, "AISC_MN"));
            Assert.Equal(1859.662, Number(heaviest, "EN_VN"));
            Assert.Equal(1514.076, Number(heaviest, "AISC_VN"));
        }
    }
}
