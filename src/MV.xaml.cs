/*
 * Lets the user edit a table of rows holding position, moment and shear, and exposes the result
 * through XS, K and radio_check. The caller passes the previous table, its row count and a mode to
 * the constructor, and Window_Loaded rebuilds the grid from XS rows 1 to K. In upload mode the
 * user picks an Excel workbook and BUpload_Click reads it into the grid. In row-count mode, typing
 * a number generates that many zero rows. BOK_Click copies the grid into a fresh XS, sets K and
 * OK_CHECK, and closes; Cancel closes without changing them.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Diagnostics;
using Excel = Microsoft.Office.Interop.Excel;


namespace Cellular_Beam
{
    /// <summary>
    /// Interaction logic for MV.xaml (25/11/15 1:25)
    /// </summary>
    public partial class MV : Window
    {
        /// <summary>
        /// These Excel interop objects are set on each upload, and the workbook and application are
        /// closed again before BUpload_Click returns.
        /// </summary>
        Excel.Application xlApp;
        Excel.Workbook xlWorkBook;
        Excel.Worksheet xlWorkSheet;
        Excel.Range range;
        /// <summary>
        /// Value2 of a multi-cell range gives a 1-based array indexed as [row, column].
        /// </summary>
        Object[,] valueArray;//เก็บข้อมูลใน excel

        /// <summary>
        /// Only BOK_Click sets this, to "YES"; if the window closes any other way it stays null.
        /// </summary>
        private string okCheck;
        public string OK_CHECK
        {
            get { return okCheck; }
            set { okCheck = value; }
        }

        /// <summary>
        /// Set only when the file dialog is confirmed, so a cancelled dialog keeps the earlier
        /// path.
        /// </summary>
        string filename = null;
        /// <summary>
        /// Applied as the grid's column width each time the grid is rebuilt.
        /// </summary>
        int HeaderWidth=87;
        /// <summary>
        /// Number of used rows in XS, counted from row 1.
        /// </summary>
        int k;
        public int K
        {
            get {return k;}
            set {k = value;}
        }
        /// <summary>
        /// A 200 by 3 table whose row 0 is left unused; rows 1 to K hold X, Mu and Vu in columns 0,
        /// 1 and 2.
        /// </summary>
        double[,] xs;
        public double[,] XS
        {
            get { return xs;}
            set { xs = value; }
        }
        /// <summary>
        /// 0 means upload mode, 1 means row-count mode.
        /// </summary>
        int radioCheck;
        public int radio_check
        {
             get {return radioCheck;}
            set {radioCheck = value;}
        }

        public MV(double[,] XSDATA ,int KDATA,int RADIODATA)
        {
            InitializeComponent();
            BUpload.IsEnabled = false;
            // A null table becomes all zeros, and a count of 0 becomes 1, so (null, 0, 0) shows
            // one zero row in upload mode.
            if (XSDATA == null)
        {
                XS = new double[200, 3]; 
            } else {
                XS = XSDATA;
            }

            if (KDATA == 0)
            {
                K = 1;
            } else {
                K = KDATA;
            }

            // Any nonzero RADIODATA selects row-count mode, which hides the file chooser and shows
            // the row box filled with K.
            if (RADIODATA == 0)
            {
                radio_check = 0;
                Upload1.IsChecked = true;
                Button.IsEnabled = true;
                BUpload.IsEnabled = true;
                UploadDialog.Visibility = Visibility.Visible;
                AddRows.Visibility = Visibility.Hidden;
                
            }
            else
            {
                radio_check = 1;
                Upload2.IsChecked = true;
                Button.IsEnabled = false;
                BUpload.IsEnabled = false;
                UploadDialog.Visibility = Visibility.Hidden;
                AddRows.Visibility = Visibility.Visible;
                txtRows.Text = K.ToString();
                
            } 
            
        }
        //เปิดไฟล์ excel
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.Filter = "Excel Files|*.xls;*.xlsx;*.xlsm"; // Filter files by extension
            Nullable<bool> result = dlg.ShowDialog(); // Show open file dialog box
            if (result == true) // Process open file dialog box results
            {
                filename = dlg.FileName; // Open document
                txtOpenDialog.Text = filename;
            }
            // Enabled even when the dialog was cancelled, so the upload then uses whatever
            // filename already holds.
            BUpload.IsEnabled = true;
            
        }

        //อ่านข้อมูลจาก excel
        /// <summary>
        /// Fills the grid from the first worksheet of the chosen workbook: row 1 holds the headers
        /// X(m), Mu(kNm) and Vu(kN), and every row below it becomes one grid row.
        /// </summary>
        private void BUpload_Click(object sender, RoutedEventArgs e)
        {
            xlApp = new Excel.Application();
            xlWorkBook = xlApp.Workbooks.Open(filename);
            xlWorkSheet = (Excel.Worksheet)xlWorkBook.Worksheets[1];
            range = xlWorkSheet.UsedRange;
            valueArray = (Object[,])range.Value2;

            List<ItemAllMV> myList = new List<ItemAllMV>();
            // Starting at 2 skips the header row; with four used rows, rows 2, 3 and 4 become
            // three grid rows. An empty cell converts to 0.
            for (int i = 2; i <= valueArray.GetLength(0); i++)
            {
                myList.Add(new ItemAllMV(Convert.ToDouble(valueArray[i, 1]), Convert.ToDouble(valueArray[i, 2]), Convert.ToDouble(valueArray[i, 3])));
            }
            GridUpload.ColumnWidth = HeaderWidth;
            GridUpload.ItemsSource = myList;
            GridUpload.Columns[0].Header = "X(m)";
            GridUpload.Columns[1].Header = "Mu(kNm)";
            GridUpload.Columns[2].Header = "Vu(kN)";

            // Passing false closes the workbook without saving it.
            xlWorkBook.Close(false);
            xlApp.Quit();
        }
       
        private void BOK_Click(object sender, RoutedEventArgs e)
        {
            // XS keeps rows 1 to 199, so a longer table is refused and the dialog stays open.
            if (GridUpload.Items.Count > 199)
            {
                MessageBox.Show("The table holds at most 199 rows.");
                return;
            }
            // Grid row i goes to XS row i + 1, so three grid rows fill XS[1] to XS[3] and K
            // becomes 3.
            if(Upload1.IsChecked==true)
            {
                radio_check = 0; 
                // A new array ensures rows left over from a longer earlier table read as zero.
                XS = new double[200,3];
                int myCount = 1;
                List<ItemAllMV> myListMV = this.GridUpload.ItemsSource as List<ItemAllMV>;
               
                for (int i = 0; i < GridUpload.Items.Count; i++)
                {
                    XS[myCount, 0] = myListMV[i].Xm;
                    XS[myCount, 1] = myListMV[i].Dl;
                    XS[myCount, 2] = myListMV[i].LL;
                    myCount += 1;
                }
                K = GridUpload.Items.Count;
                
            }
            else if(Upload2.IsChecked==true)
            {
                radio_check = 1;
                
                XS = new double[200,3];
                //ออกแบบโดยโจทย์
                int myCount = 1;
                List<ItemAllMV> myListMV = this.GridUpload.ItemsSource as List<ItemAllMV>;
                for (int i = 0; i < GridUpload.Items.Count ; i++)
                {
                    XS[myCount, 0] = myListMV[i].Xm;
                    XS[myCount, 1] = myListMV[i].Dl;
                    XS[myCount, 2] = myListMV[i].LL;
                    myCount += 1;
                }

                // An empty row box gives K = 1.
                if(txtRows.Text=="")
                {
                    K = 1;
                }
                else
                {
                    K = Convert.ToInt32(txtRows.Text);
                }
            }
            // Set only after XS and K have been filled, so "YES" marks a finished table.
            OK_CHECK = "YES";
            
            this.Close();
           
        }

         //เลือกให้ติ้ก radiobutton ยูสเซอร์อัพโหลด
        private void Upload1_Click(object sender, RoutedEventArgs e)
        {
            // The upload button becomes usable only when a path is already shown in the box.
            Button.IsEnabled = true;
            if (txtOpenDialog.Text == "")
            {
                BUpload.IsEnabled = false;
            }
            else{
                BUpload.IsEnabled = true;
            }
            UploadDialog.Visibility = Visibility.Visible;
            AddRows.Visibility = Visibility.Hidden;
            // Rebuilds the grid from the stored XS rows 1 to K, so grid edits not yet saved with
            // OK are replaced.
            if (K == 0)
            {
                genDataGrid(1);
            }
            else
            {
                List<ItemAllMV> myList = new List<ItemAllMV>();
                for (int i = 1; i <= K; i++)
                {
                    myList.Add(new ItemAllMV(XS[i, 0], XS[i, 1], XS[i, 2]));
                }

                GridUpload.ColumnWidth = HeaderWidth;
                GridUpload.ItemsSource = myList;
                GridUpload.Columns[0].Header = "X(m)";
                GridUpload.Columns[1].Header = "Mu(kNm)";
                GridUpload.Columns[2].Header = "Vu(kN)";
            }
        }
        //เลือกให้ติ้ก radiobutton วิธีออกแบบ
        private void Upload2_Click(object sender, RoutedEventArgs e)
        {
            // Both file buttons are disabled here because row-count mode does not read a file.
            Button.IsEnabled = false;
            BUpload.IsEnabled = false;
            UploadDialog.Visibility = Visibility.Hidden;
            AddRows.Visibility = Visibility.Visible;
            // The box shows the stored count, and the grid below is rebuilt from XS rows 1 to K.
            txtRows.Text = K.ToString();
            if (K == 0)
            {
                genDataGrid(1);
            }
            else
            {
                List<ItemAllMV> myList = new List<ItemAllMV>();
                for (int i = 1; i <= K; i++)
                {
                    myList.Add(new ItemAllMV(XS[i, 0], XS[i, 1], XS[i, 2]));
                }

                GridUpload.ColumnWidth = HeaderWidth;
                GridUpload.ItemsSource = myList;
                GridUpload.Columns[0].Header = "X(m)";
                GridUpload.Columns[1].Header = "Mu(kNm)";
                GridUpload.Columns[2].Header = "Vu(kN)";
            }
        }
        //เปิดจอ
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The upload button stays off until a file is chosen or upload mode is clicked.
            BUpload.IsEnabled = false;
            // K is the constructor's count, so this shows the table passed in, or one zero row for
            // a new one.
            if (K == 0)
            {
                genDataGrid(1);
            }
            else
            {
                List<ItemAllMV> myList = new List<ItemAllMV>();
                for (int i = 1; i <= K; i++)
                {
                    myList.Add(new ItemAllMV(XS[i, 0], XS[i, 1], XS[i, 2]));
                }

                GridUpload.ColumnWidth = HeaderWidth;
                GridUpload.ItemsSource = myList;
                GridUpload.Columns[0].Header = "X(m)";
                GridUpload.Columns[1].Header = "Mu(kNm)";
                GridUpload.Columns[2].Header ="Vu(kN)";
            }
        }

        /// <summary>
        /// Replaces the grid with Row rows of zeros; for example, 5 gives five zero rows, and 0 or
        /// a negative number gives an empty grid.
        /// </summary>
        private void genDataGrid(int Row)
        {
            List<ItemAllMV> myList = new List<ItemAllMV>();
           
            for (int i = 1; i <= Row; i++)
            {
                myList.Add(new ItemAllMV(0.0,0.0,0.0));
            }
            GridUpload.ColumnWidth = HeaderWidth;
            GridUpload.ItemsSource = myList;
            GridUpload.Columns[0].Header = "X(m)";
            GridUpload.Columns[1].Header = "Mu(kNm)";
            GridUpload.Columns[2].Header = "Vu(kN)";
        }

        //เพิ่ม row ตขางdatagrid
        private void txtRows_KeyUp(object sender, KeyEventArgs e)
        {
            // Only digit keys rebuild the grid; any other key, including Backspace, clears the
            // box, and so does a digit key that leaves text that is not a whole number (Shift
            // with a digit types a symbol), so the text stays digits only.
            if ((e.Key >= Key.D0 && e.Key <= Key.D9) || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9))
            {
                if (int.TryParse(txtRows.Text, out int rows))
                {
                    // Typing 250 builds 250 rows, which BOK_Click then refuses because the limit
                    // is 199.
                    genDataGrid(rows);
                }
                else
                {
                    txtRows.Text = "";
                }
            }
            else
            {
                txtRows.Text = "";
            }
        }

        //ยกเลิก
        private void BCANCEL_Click(object sender, RoutedEventArgs e)
        {
            // Leaves XS, K and radio_check as the constructor set them, and OK_CHECK stays null.
            this.Close();
        }
    }
}
