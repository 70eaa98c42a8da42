/*
 * A dialog for editing a beam's uniform dead and live loads, a table of point loads, two
 * deflection limits and two load factors. The constructor fills each box from the values passed
 * in, or shows a default when a value is 0, and keeps the incoming point-load array aside.
 * Window_Loaded then lists that array in the grid. The OK handler reads every box back into the
 * public properties, copies the grid into a fresh 200 by 3 array and sets OK_CHECK to "YES". The
 * close handler only resets zero loads and hands back the incoming array. The KeyUp handlers clear
 * a box on any key that is not a digit or decimal point.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;


namespace Cellular_Beam
{
    /// <summary>
    /// Interaction logic for Load.xaml
    /// </summary>
    public partial class Load : Window
    {

        #region VARIABLE
        /// <summary>
        /// Set to "YES" only by the OK button; the close button leaves it as it was.
        /// </summary>
        private string oK_CHECK;
        private string cANCEL_CHECK;
        private double dLW = 0;
        private double lLW = 0;
        /// <summary>
        /// Number of point loads. The grid and TK start from it, and OK replaces it with the number
        /// typed in TK.
        /// </summary>
        private int k = 0;
        /// <summary>
        /// xL is the table OK fills from the grid, one row per point load with X, DL and LL
        /// columns. xL1 keeps the array passed to the constructor and is set only when that count
        /// is positive.
        /// </summary>
        private double[,] xL, xL1;
        private double _allowableindexDLLL = 0;
        private double _allowableindexLL = 0;
        /// <summary>
        /// FacDLA and FacLLA keep the factors passed in, so OK can refill an unreadable box with
        /// them. _facDL and _facLL hold the results and stay 0 until a nonzero factor is passed in
        /// or OK reads one.
        /// </summary>
        private double FacDLA = 0;
        private double _facDL = 0;
        private double FacLLA = 0;
        private double _facLL = 0;
        /// <summary>
        /// Chooses the default factors for types 0, 1 and 2, and which of the Type0, Type1 and
        /// Type2 panels is shown; any other value picks neither.
        /// </summary>
        private int Type = 0;
        #endregion

        #region GET_SET_VARIABLE
        public string OK_CHECK
        {
            get
            {
                return oK_CHECK;
            }
            set
            {
                oK_CHECK = value;
            }
        }
        public string CANCEL_CHECK
        {
            get
            {
                return cANCEL_CHECK;
            }
            set
            {
                cANCEL_CHECK = value;
            }
        }
        public double DLW
        {
            get
            {
                return dLW;
            }
            set
            {
                dLW = value;
            }
        }
        public double LLW
        {
            get
            {
                return lLW;
            }
            set
            {
                lLW = value;
            }
        }
        public int K
        {
            get
            {
                return k;
            }
            set
            {
                k = value;
            }
        }
        public double[,] XL
        {
            get
            {
                return xL;
            }
            set
            {
                xL = value;
            }
        }
        public double[,] XL1
        {
            get
            {
                return xL1;
            }
            set
            {
                xL1 = value;
            }
        }
        public double allowableindexDLLL
        {
            get
            {
                return this._allowableindexDLLL;
            }
            set
            {
                this._allowableindexDLLL = value;
            }
        }
        public double allowableindexLL
        {
            get
            {
                return this._allowableindexLL;
            }
            set
            {
                this._allowableindexLL = value;
            }
        }
        public double FacDL
        {
            get
            {
                return this._facDL;
            }
            set
            {
                this._facDL = value;
            }
        }
        public double FacLL
        {
            get
            {
                return this._facLL;
            }
            set
            {
                this._facLL = value;
            }
        }
        
        #endregion

        #region CONTRUCTURE
        /// <summary>
        /// dlw, llw, k1, the two limits and type set their properties directly, while facDL and
        /// facLL reach FacDL and FacLL only when nonzero. xl is not put in the grid here; that
        /// waits for Window_Loaded.
        /// </summary>
        public Load(double dlw, double llw, int k1, double[,] xl,
        double alldlll, double allll, double facDL, double facLL, int type)
        {
            InitializeComponent();
            // A fresh 200-row table, separate from xl, that OK fills from the grid. Its size is
            // what bounds the row check in OK.
            XL = new double[200, 3];
            DLW = dlw;
            LLW = llw;
            K = k1;
            allowableindexDLLL = alldlll;
            allowableindexLL = allll;
            Type = type;
            FacDLA = facDL;
            FacLLA = facLL;
            
            // A zero load shows as "0". Any other load is rounded to two places for display only,
            // e.g. 1.234 shows "1.23" while DLW keeps 1.234.
            if (DLW == 0)
            {
                TDLW.Text = "0";
            }
            else
            {
                TDLW.Text = Convert.ToString(Math.Round(DLW,2));
            }
            if (LLW == 0)
            {
                TLLW.Text = "0";
            }
            else
            {
                TLLW.Text = Convert.ToString(Math.Round(LLW,2));
            }
            // With no point loads TK shows 0 and XL1 stays null.
            if (K <= 0)
            {
                TK.Text = "0";
            }
            else
            {
                XL1 = xl;
            }
            // A zero limit is shown as its default, 240 for DL + LL and 360 for LL, but the
            // property stays 0 until OK reads the box.
            if (allowableindexDLLL == 0)
            {
                DLLL.Text = "240";
            }
            else
            {
                DLLL.Text = Convert.ToString(allowableindexDLLL);
            }
            if (allowableindexLL == 0)
            {
                LL.Text = "360";
            }
            else
            {
                LL.Text = Convert.ToString(allowableindexLL);
            }

            // With no factor passed in, the DL box gets the default for the type: 1.35 for type 2,
            // 1.0 for type 1, 1.2 for type 0. Any other type leaves the box as the window built
            // it, and FacDL stays 0.
            if (facDL == 0)
            {
                if (type == 2)
                {
                    LCF.Text = "1.35";
                }
                else if (type == 1)
                {
                    LCF.Text = "1.0";
                }
                else if (type == 0)
                {
                    LCF.Text = "1.2";
                }

            }
            else
            {
                LCF.Text = facDL.ToString();
                FacDL = facDL;
            }

            // The LL factor follows the same scheme, with defaults of 1.50, 1.0 and 1.60.
            if (facLL == 0)
            {
                if (type == 2)
                {
                    TDLLL.Text = "1.50";
                }
                else if (type == 1)
                {
                    TDLLL.Text = "1.0";
                }
                else if (type == 0)
                {
                    TDLLL.Text = "1.60";
                }
            }
            else
            {
                TDLLL.Text = facLL.ToString();
                FacLL = facLL;
            }

            // Only the panel for this type is made visible; the others keep the visibility the
            // window gave them.
            if (type == 2)
            {
                Type2.Visibility = System.Windows.Visibility.Visible;
            }
            else if (type == 1)
            {
                Type1.Visibility = System.Windows.Visibility.Visible;
            }
            else if (type == 0)
            {
                Type0.Visibility = System.Windows.Visibility.Visible;
            }
        }
        #endregion

        #region PRIVATE_METHOD
        #region GEN_DataGrid
        /// <summary>
        /// Replaces the grid's rows with Row blank loads at X = 0 and renames the three columns.
        /// Any earlier contents are dropped, and Row 0 gives an empty grid.
        /// </summary>
        private void genDataGrid(int Row)
        {
            QDataGrid.ColumnWidth = 97;
            List<ItemAllMV> items = new List<ItemAllMV>();
            for (int i = 1; i <= Row; i++)
            {
                items.Add(new ItemAllMV(0, 0, 0));
            }
            QDataGrid.ItemsSource = items;
            QDataGrid.Columns[0].Header = "X(m)";
            QDataGrid.Columns[1].Header = "DL(kN)";
            QDataGrid.Columns[2].Header = "LL(kN)";
        }
        /// <summary>
        /// Lists the first Row rows of XL1, so XL1 must hold at least Row rows. Window_Loaded
        /// passes K here.
        /// </summary>
        private void genDataGridData(int Row)
        {
            QDataGrid.ColumnWidth = 97;
            List<ItemAllMV> items = new List<ItemAllMV>();
            for (int i = 0; i < Row; i++)
            {
                items.Add(new ItemAllMV(XL1[i, 0], XL1[i, 1], XL1[i, 2]));
            }
            QDataGrid.ItemsSource = items;
            QDataGrid.Columns[0].Header = "X(m)";
            QDataGrid.Columns[1].Header = "DL(kN)";
            QDataGrid.Columns[2].Header = "LL(kN)";
        }
        #endregion
        #endregion

        #region PUBLIC_METHOD
        #region EVENT
        #region  WINDOW_LOAD
        /// <summary>
        /// Runs after the constructor, so XL1 is already set whenever K is positive. With K at 0
        /// the grid stays empty and only TK is written.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (K > 0)
            {
                genDataGridData(K);
                TK.Text = K.ToString();
            }
            else
            {
                TK.Text = "0";
            }
        }
        #endregion
        #region TEXTBOX_K
            /// <summary>
            /// Each digit key regenerates the grid from the whole TK text, e.g. typing "1" then "2"
            /// builds 1 row and then 12 blank rows. Any other key, Backspace included, empties the
            /// box, and so does a digit key that leaves text that is not a whole number.
            /// </summary>
            private void TextBox_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if ((e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) ||
              (e.Key >= Key.D0 && e.Key <= Key.D9))
            {
                if (int.TryParse(TK.Text, out int rows))
                {
                    genDataGrid(rows);
                }
                else
                {
                    TK.Text = "";
                }
            }
            else
            {
                TK.Text = "";
            }
        }
        #endregion

        #region BUTTON_CLOSE
        /// <summary>
        /// Leaves without reading the grid, factors or limits, and without setting OK_CHECK. An
        /// empty or zero load box sets its load to 0, since rounding 0.0000001 to two places gives
        /// 0. Otherwise the load passed in is kept, even if the box was edited.
        /// </summary>
        private void BTNCLOSE_Click(object sender, RoutedEventArgs e)
        {
            if (TDLW.Text == "")
            {
                DLW = Math.Round(0.0000001,2);
            }
            else if (double.TryParse(TDLW.Text, out double dl) && dl == 0)
            {
                DLW = Math.Round(0.0000001,2);
            }
            if (TLLW.Text == "")
            {
                LLW = Math.Round(0.0000001,2);
            }
            else if (double.TryParse(TLLW.Text, out double ll) && ll == 0)
            {
                LLW = Math.Round(0.0000001,2);
            }
            // Hands back the array passed in. When K was 0, XL1 was never set, so XL becomes null.
            XL = XL1;
            this.Close();
        }
        #endregion

        #region  BUTTON_OK
        /// <summary>
        /// Reads the boxes back in this order: loads, grid rows, deflection limits, factors, then
        /// K. A box holding no number falls back to a value instead of stopping the dialog.
        /// </summary>
        private void BTNOK_Click(object sender, RoutedEventArgs e)
        {
            // The analysis keeps point loads 1 to 199, so a longer table is refused and the dialog
            // stays open.
            if (QDataGrid.Items.Count > 199)
            {
                MessageBox.Show("The table holds at most 199 point loads.");
                return;
            }
            if (TDLW.Text == "")
            {
                // An empty or zero box, or one that holds no number such as ".", gives 0 here
                // too; otherwise the typed value is rounded to two places, e.g. 3.456 becomes 3.46.
                DLW = Math.Round(0.0000001,2);
            }
            else if (!double.TryParse(TDLW.Text, out double dl) || dl == 0)
            {
                DLW = Math.Round(0.0000001,2);
            }
            else
            {
                DLW = Math.Round(Convert.ToDouble(TDLW.Text),2);
            }
            if (!double.TryParse(TLLW.Text, out _))
            {
                // An empty LL box, or one that holds no number, gives 0 directly, the same result
                // the DL branch reaches through rounding.
                LLW = 0;
            }
            else
            {
                LLW = Math.Round(Convert.ToDouble(TLLW.Text),2);
            }
            // Copies the grid's list into XL from row 0 onward. Rows past the grid keep the zeros
            // of the fresh table.
            var items = QDataGrid.ItemsSource as List<ItemAllMV>;
            for (int i = 0; i < QDataGrid.Items.Count; i++)
            {
                XL[i, 0] = items[i].Xm;
                XL[i, 1] = items[i].Dl;
                XL[i, 2] = items[i].LL;
            }
            // Each deflection limit falls back on its own default when its box is empty or holds
            // no number: 240 for DL + LL and 360 for LL.
            if (!double.TryParse(DLLL.Text, out _))
            {               
                allowableindexDLLL = 240;
                if (!double.TryParse(LL.Text, out _))
                {                   
                    allowableindexLL = 360;                   
                }
                else
                {
                    allowableindexLL = Convert.ToDouble(LL.Text);
                }
            }
            else
            {
                // Both outer branches give the same result, e.g. DLLL "300" with LL empty gives
                // 300 and 360, and both empty gives 240 and 360.
                if (!double.TryParse(LL.Text, out _))
                {                   
                    allowableindexLL = 360;
                    if (!double.TryParse(DLLL.Text, out _))
                    {
                        allowableindexDLLL = 240;
                    }
                    else
                    {
                        allowableindexDLLL = Convert.ToDouble(DLLL.Text);
                    }
                }
                else
                {
                    allowableindexDLLL = Convert.ToDouble(DLLL.Text);
                    allowableindexLL = Convert.ToDouble(LL.Text);
                }
                

            }

            // With LCF empty or holding no number, the deflection boxes are rewritten and the DL
            // factor box is refilled. If no factor was passed in, the occupancy default goes only
            // into the text box and FacDL stays 0.
            if (!double.TryParse(LCF.Text, out _))
            {
                // These writes only refill the limit boxes for display; both limits were already
                // set above.
                if (allowableindexDLLL == 0)
                {
                    DLLL.Text = "240";
                }
                else
                {
                    DLLL.Text = Convert.ToString(allowableindexDLLL);
                }
                if (allowableindexLL == 0)
                {
                    LL.Text = "360";
                }
                else
                {
                    LL.Text = Convert.ToString(allowableindexLL);
                }
                
                if (FacDLA == 0)
                {
                    if (Type == 2)
                    {
                        LCF.Text = "1.35";
                    }
                    else if (Type == 1)
                    {
                        LCF.Text = "1.0";
                    }
                    else if (Type == 0)
                    {
                        LCF.Text = "1.2";
                    }

                }
                else
                {
                    LCF.Text = FacDLA.ToString();
                    FacDL = FacDLA;
                }
            }
            else
            {
                // A readable box sets FacDL directly, whatever was passed in, e.g. "1.4" gives
                // 1.4.
                FacDL = Convert.ToDouble(LCF.Text);
            }

            // An unreadable LL factor box is refilled with FacLLA, or with the type default when
            // FacLLA is 0. FacLL changes only in the FacLLA case.
            if (!double.TryParse(TDLLL.Text, out _))
            {
                if (FacLLA == 0)
                {
                    if (Type == 2)
                    {
                        TDLLL.Text = "1.50";
                    }
                    else if (Type == 1)
                    {
                        TDLLL.Text = "1.0";
                    }
                    else if (Type == 0)
                    {
                        TDLLL.Text = "1.60";
                    }
                }
                else
                {
                    TDLLL.Text = FacLLA.ToString();
                    FacLL = FacLLA;
                }
            }
            else
            {
                FacLL = Convert.ToDouble(TDLLL.Text);
            }
            // An empty TK is shown as 0, but K keeps the value it had, so K can then differ from
            // the grid's row count. Otherwise K takes the typed count.
            if (TK.Text == "")
            {
                TK.Text = "0";
            }
            else
            {
                K = Convert.ToInt32(TK.Text);
            }
            // Set last, just before closing, after every property above has been read.
            OK_CHECK = "YES";
            this.Close();
        }
        #endregion

        #region TEXTBOX_ALL
        /// <summary>
        /// Runs after the key has changed the text. Digits and the main or keypad decimal point
        /// keep the text, while any other key released in the box, Backspace included, clears all
        /// of it, so a value can only be typed afresh.
        /// </summary>
        private void TDLW_KeyUp(object sender, KeyEventArgs e)
        {
            String text;
            if ((e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) || (e.Key >= Key.D0 && e.Key <= Key.D9) ||
                e.Key == Key.OemPeriod || e.Key == Key.Decimal)
            {
                if (TDLW.Text != "")
                {
                    text = TDLW.Text.Substring(0, 1);
                    if (text != ".")
                    {

                    }
                    else
                    {

                    }
                }
            }
            else
            {
                TDLW.Text = "";
            }
        }
        /// <summary>
        /// The live-load box keeps the same rule: digits and decimal points keep the text, and any
        /// other key clears it.
        /// </summary>
        private void TLLW_KeyUp(object sender, KeyEventArgs e)
        {
            String text;
            if ((e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) || (e.Key >= Key.D0 && e.Key <= Key.D9) ||
                e.Key == Key.OemPeriod || e.Key == Key.Decimal)
            {
                if (TLLW.Text != "")
                {
                    text = TLLW.Text.Substring(0, 1);
                    if (text != ".")
                    {

                    }
                    else
                    {

                    }
                }
            }
            else
            {
                TLLW.Text = "";
            }
        }
        /// <summary>
        /// The DL factor box follows the same clearing rule; OK then refills it with FacDLA or the
        /// type default.
        /// </summary>
        private void LCF_KeyUp(object sender, KeyEventArgs e)
        {
            String text;
            if ((e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) || (e.Key >= Key.D0 && e.Key <= Key.D9) ||
                e.Key == Key.OemPeriod || e.Key == Key.Decimal)
            {
                if (LCF.Text != "")
                {
                    text = LCF.Text.Substring(0, 1);
                    if (text != ".")
                    {

                    }
                    else
                    {

                    }
                }
            }
            else
            {
                LCF.Text = "";
            }
        }

        /// <summary>
        /// The LL factor box follows the same clearing rule; OK then refills it with FacLLA or the
        /// type default.
        /// </summary>
        private void TDLLL_KeyUp(object sender, KeyEventArgs e)
        {
            String text;
            if ((e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) || (e.Key >= Key.D0 && e.Key <= Key.D9) ||
                e.Key == Key.OemPeriod || e.Key == Key.Decimal)
            {
                if (TDLLL.Text != "")
                {
                    text = TDLLL.Text.Substring(0, 1);
                    if (text != ".")
                    {

                    }
                    else
                    {

                    }
                }
            }
            else
            {
                TDLLL.Text = "";
            }
        }

        /// <summary>
        /// The DL + LL deflection limit box follows the same clearing rule; OK then falls back to
        /// 240 for it.
        /// </summary>
        private void DLLL_KeyUp(object sender, KeyEventArgs e)
        {
            String text;
            if ((e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) || (e.Key >= Key.D0 && e.Key <= Key.D9) ||
                e.Key == Key.OemPeriod || e.Key == Key.Decimal)
            {
                if (DLLL.Text != "")
                {
                    text = DLLL.Text.Substring(0, 1);
                    if (text != ".")
                    {

                    }
                    else
                    {

                    }
                }
            }
            else
            {
                DLLL.Text = "";
            }
        }

        /// <summary>
        /// The LL deflection limit box follows the same clearing rule; OK then falls back to 360
        /// for it.
        /// </summary>
        private void LL_KeyUp(object sender, KeyEventArgs e)
        {
            String text;
            if ((e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) || (e.Key >= Key.D0 && e.Key <= Key.D9) ||
                e.Key == Key.OemPeriod || e.Key == Key.Decimal)
            {
                if (LL.Text != "")
                {
                    text = LL.Text.Substring(0, 1);
                    if (text != ".")
                    {

                    }
                    else
                    {

                    }
                }
            }
            else
            {
                LL.Text = "";
            }
        }
        #endregion

        #endregion
        #endregion
    }
}
