/*
 * A start window with no state of its own; its start button closes the window and does nothing
 * else.
 */
using System.Windows;

namespace Cellular_Beam
{
    /// <summary>
    /// Interaction logic for StartPage.xaml
    /// </summary>
    public partial class StartPage : Window
    {
        public StartPage()
        {
            InitializeComponent();
        }

        private void BStart_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
