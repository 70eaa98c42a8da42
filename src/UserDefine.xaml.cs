/*
 * Lets the user pick a section from one of two dBASE tables, H and I, and set the opening diameter
 * and spacing either as ratios or in millimetres. The constructor copies every incoming value into
 * the public properties, loads both tables and fills each combo box with column 1 of every row. OK
 * reads the chosen row's numeric columns, derives d0 and s, and overwrites the properties. Cancel
 * leaves the properties as they were passed in.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows;

namespace Cellular_Beam
{
    /// <summary>
    /// Interaction logic for UserDefine.xaml
    /// </summary>
    public partial class UserDefine : Window
    {
        #region VARIABLE
        /// <summary>
        /// These hold the rows in the same order the combo boxes list them, so a combo index is
        /// also a row index.
        /// </summary>
        private DataTable tableH, tableI;
        #endregion

        #region GET_SET_VARIABLE
        /// <summary>
        /// Slots 0 to 12 hold the chosen row's columns 2 to 14 (weight, d, bf, tw, tf, r, A, Ix,
        /// Iy, rx, ry, Zx, Zy), slot 13 d0 in mm and slot 14 s in mm.
        /// </summary>
        public double[] ValueOnDB { get; set; }
        public string SectionH { get; set; }
        public string SectionI { get; set; }
        public int tplI { get; set; }
        public int tplH { get; set; }
        public double D0Ratio { get; set; }
        public double SRatio { get; set; }
        public double D0mm { get; set; }
        public double Smm { get; set; }
        public int ByD0Ratio { get; set; }
        public int ByD0mm { get; set; }
        public int BySRatio { get; set; }
        public int BySmm { get; set; }
        public int indxH { get; set; }
        public int indxI { get; set; }
        #endregion

        #region CONTRUCTURE
        /// <summary>
        /// Every output starts as the value passed in, so Cancel hands the previous section back
        /// unchanged. Of ByD0Ratio and ByD0mm, and of BySRatio and BySmm, the one for the entry
        /// typed is 1.
        /// </summary>
        public UserDefine(string vdb, string vdbI, int tpl_I, int tpl_H,
            double userD0Ratio, double userSRatio, double userD0mm, double userSmm,
            int byD0Ratio, int byD0mm, int bySRatio, int bySmm,
            int tpl_H_check, int tpl_I_check, double[] ValueDB, int index_H, int index_I)
        {
            InitializeComponent();
            SectionH = vdb;
            SectionI = vdbI;
            tplI = tpl_I;
            tplH = tpl_H;
            D0Ratio = userD0Ratio;
            SRatio = userSRatio;
            D0mm = userD0mm;
            Smm = userSmm;
            ByD0Ratio = byD0Ratio;
            ByD0mm = byD0mm;
            BySRatio = bySRatio;
            BySmm = bySmm;
            ValueOnDB = ValueDB;
            indxH = index_H;
            indxI = index_I;

            // ORDER BY keeps the row order stable, so a saved index_H or index_I selects the same
            // row again as long as the table is unchanged.
            tableH = ReadTable("select * from tbl_H ORDER BY H_NUMBER");
            tableI = ReadTable("select * from tbl_I ORDER BY I_NUMBER");
            foreach (DataRow row in tableH.Rows)
            {
                CH.Items.Add(row[1].ToString());
            }
            foreach (DataRow row in tableI.Rows)
            {
                CI.Items.Add(row[1].ToString());
            }
            CH.SelectedIndex = index_H;
            CI.SelectedIndex = index_I;
            RTplI.IsChecked = tpl_I == 1;
            RTplH.IsChecked = tpl_I != 1;
            TD0Ratio.Text = userD0Ratio.ToString();
            TSRatio.Text = userSRatio.ToString();
            TD0mm.Text = userD0mm.ToString();
            TSmm.Text = userSmm.ToString();
            // Likewise, only byD0mm and bySmm set these buttons; the ratio flags are stored in the
            // properties but do not change the display.
            RD0mm.IsChecked = byD0mm == 1;
            RD0Ratio.IsChecked = byD0mm != 1;
            RSmm.IsChecked = bySmm == 1;
            RSRatio.IsChecked = bySmm != 1;
        }
        #endregion

        /// <summary>
        /// Reads a section table through the same Jet provider as the main window's query.
        /// </summary>
        private DataTable ReadTable(string sql)
        {
            // The connection and the adapter are disposed when the block ends; Fill opens and
            // closes the connection itself.
            DataTable table = new DataTable();
            using (OleDbConnection con = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\Cellularbeam\\database;Extended Properties=dBASE IV"))
            using (OleDbDataAdapter adapter = new OleDbDataAdapter(sql, con))
            {
                adapter.Fill(table);
            }
            return table;
        }

        private void BTNOK_Click(object sender, RoutedEventArgs e)
        {
            // The template button chooses which combo box and table are read. The index is -1 when
            // that combo box has nothing selected.
            int index = RTplH.IsChecked == true ? CH.SelectedIndex : CI.SelectedIndex;
            if (index < 0)
            {
                MessageBox.Show("Choose a section.");
                return;
            }
            DataRow row = RTplH.IsChecked == true ? tableH.Rows[index] : tableI.Rows[index];
            // Only slots 0 to 14 are filled; slots 15 to 24 stay 0.
            double[] values = new double[25];
            for (int c = 2; c <= 14; c++)
            {
                values[c - 2] = Convert.ToDouble(row[c]);
            }
            // d0 comes from d0/d or is typed in mm; s comes from s/d0 or is typed in mm.
            double d0mm, smm;
            if (RD0Ratio.IsChecked == true)
            {
                // values[1] is the depth d, so d = 400 with a ratio of 0.75 gives d0 = 300. Text
                // that does not parse in the current culture throws FormatException.
                d0mm = Convert.ToDouble(TD0Ratio.Text) * values[1];
            }
            else
            {
                d0mm = Convert.ToDouble(TD0mm.Text);
            }
            if (RSRatio.IsChecked == true)
            {
                // s is built on the d0 just found, so d0 = 300 with a ratio of 1.4 gives s = 420.
                smm = Convert.ToDouble(TSRatio.Text) * d0mm;
            }
            else
            {
                smm = Convert.ToDouble(TSmm.Text);
            }
            values[13] = d0mm;
            values[14] = smm;
            ValueOnDB = values;
            // Both ratios are recomputed from the final millimetre values, so typing d0 = 300 with
            // d = 400 stores D0Ratio = 0.75. A zero divisor gives infinity or NaN, not an
            // exception.
            D0Ratio = d0mm / values[1];
            SRatio = smm / d0mm;
            D0mm = d0mm;
            Smm = smm;
            ByD0Ratio = RD0Ratio.IsChecked == true ? 1 : 0;
            ByD0mm = 1 - ByD0Ratio;
            BySRatio = RSRatio.IsChecked == true ? 1 : 0;
            BySmm = 1 - BySRatio;
            if (RTplH.IsChecked == true)
            {
                tplH = 1;
                tplI = 0;
                // Only the chosen template's section name is replaced; the other keeps the value
                // passed in.
                SectionH = row[1].ToString();
            }
            else
            {
                tplH = 0;
                tplI = 1;
                SectionI = row[1].ToString();
            }
            indxH = CH.SelectedIndex;
            indxI = CI.SelectedIndex;
            this.Close();
        }

        private void BTNCANCEL_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
