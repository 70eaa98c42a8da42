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
        private DataTable tableH, tableI;
        #endregion

        #region GET_SET_VARIABLE
        /// <summary>
        /// Slots 0 to 12 hold the chosen row's columns 2 to 14 (weight, d, bf, tw, tf, r, A, Ix,
        /// Iy, rx, ry, Zx, Zy), slot 13 d0 in mm and slot 14 s in mm.
        /// </summary>
        public double[] ValueOnDB { get; set; }
        public string Value { get; set; }
        public string Value1 { get; set; }
        public int tplI { get; set; }
        public int tplH { get; set; }
        public double userdefine1 { get; set; }
        public double userdefine2 { get; set; }
        public double userdefine3 { get; set; }
        public double userdefine4 { get; set; }
        public int uc1 { get; set; }
        public int uc2 { get; set; }
        public int uc3 { get; set; }
        public int uc4 { get; set; }
        public int indxH { get; set; }
        public int indxI { get; set; }
        #endregion

        #region CONTRUCTURE
        /// <summary>
        /// Every output starts as the value passed in, so Cancel hands the previous section back
        /// unchanged. userdefine1 is d0/d and userdefine3 d0 in mm (uc1 or uc2 is 1 for the one
        /// typed); userdefine2 is s/d0 and userdefine4 s in mm (uc3 or uc4).
        /// </summary>
        public UserDefine(string vdb, string vdbI, int tpl_I, int tpl_H, double usr1, double usr2, double usr3, double usr4,
            int ucm1, int ucm2, int ucm3, int ucm4, int tpl_H_check, int tpl_I_check, double[] ValueDB, int index_H, int index_I)
        {
            InitializeComponent();
            Value = vdb;
            Value1 = vdbI;
            tplI = tpl_I;
            tplH = tpl_H;
            userdefine1 = usr1;
            userdefine2 = usr2;
            userdefine3 = usr3;
            userdefine4 = usr4;
            uc1 = ucm1;
            uc2 = ucm2;
            uc3 = ucm3;
            uc4 = ucm4;
            ValueOnDB = ValueDB;
            indxH = index_H;
            indxI = index_I;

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
            TD0Ratio.Text = usr1.ToString();
            TSRatio.Text = usr2.ToString();
            TD0mm.Text = usr3.ToString();
            TSmm.Text = usr4.ToString();
            RD0mm.IsChecked = ucm2 == 1;
            RD0Ratio.IsChecked = ucm2 != 1;
            RSmm.IsChecked = ucm4 == 1;
            RSRatio.IsChecked = ucm4 != 1;
        }
        #endregion

        /// <summary>
        /// Reads a section table through the same Jet provider as the main window's query.
        /// </summary>
        private DataTable ReadTable(string sql)
        {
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
            int index = RTplH.IsChecked == true ? CH.SelectedIndex : CI.SelectedIndex;
            if (index < 0)
            {
                MessageBox.Show("Choose a section.");
                return;
            }
            DataRow row = RTplH.IsChecked == true ? tableH.Rows[index] : tableI.Rows[index];
            double[] values = new double[25];
            for (int c = 2; c <= 14; c++)
            {
                values[c - 2] = Convert.ToDouble(row[c]);
            }
            // d0 comes from d0/d or is typed in mm; s comes from s/d0 or is typed in mm.
            double d0mm, smm;
            if (RD0Ratio.IsChecked == true)
            {
                d0mm = Convert.ToDouble(TD0Ratio.Text) * values[1];
            }
            else
            {
                d0mm = Convert.ToDouble(TD0mm.Text);
            }
            if (RSRatio.IsChecked == true)
            {
                smm = Convert.ToDouble(TSRatio.Text) * d0mm;
            }
            else
            {
                smm = Convert.ToDouble(TSmm.Text);
            }
            values[13] = d0mm;
            values[14] = smm;
            ValueOnDB = values;
            userdefine1 = d0mm / values[1];
            userdefine2 = smm / d0mm;
            userdefine3 = d0mm;
            userdefine4 = smm;
            uc1 = RD0Ratio.IsChecked == true ? 1 : 0;
            uc2 = 1 - uc1;
            uc3 = RSRatio.IsChecked == true ? 1 : 0;
            uc4 = 1 - uc3;
            if (RTplH.IsChecked == true)
            {
                tplH = 1;
                tplI = 0;
                Value = row[1].ToString();
            }
            else
            {
                tplH = 0;
                tplI = 1;
                Value1 = row[1].ToString();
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
