using System.Windows;
using System.Windows.Controls;

namespace Cellular_Beam
{
    /// <summary>
    /// Interaction logic for OpeningNo.xaml
    /// </summary>
    public partial class OpeningNo : Window
    {
        /// <summary>
        /// The station of the chosen opening, the index of the per-station result arrays.
        /// </summary>
        public int number;
        /// <summary>
        /// The opening's number as the user sees it.
        /// </summary>
        public string no;
        /// <summary>
        /// 1 when OK closes the dialog; 0 when Cancel or the window's close button does.
        /// </summary>
        public int button;

        /// <summary>
        /// Offers the openings that are open. Opening j sits at station j + 1; with numloc 0 the
        /// count is even and a mid-span station lies between the halves, so the openings past the
        /// middle sit at j + 2. A station whose whole entry is 0 is closed.
        /// </summary>
        public OpeningNo(int noholes, int numloc, int[] whole)
        {
            InitializeComponent();
            for (int j = 1; j <= noholes; j++)
            {
                int station = j + 1;
                if (j > noholes / 2 && numloc == 0)
                {
                    station = j + 2;
                }
                if (whole[station] != 0)
                {
                    ComboBoxItem item = new ComboBoxItem();
                    item.Content = j.ToString();
                    item.Tag = station;
                    COpening.Items.Add(item);
                }
            }
            COpening.SelectedIndex = 0;
        }

        private void BOK_Click(object sender, RoutedEventArgs e)
        {
            ComboBoxItem item = COpening.SelectedItem as ComboBoxItem;
            if (item != null)
            {
                number = (int)item.Tag;
                no = item.Content.ToString();
            }
            button = 1;
            this.Close();
        }

        private void BCANCEL_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
