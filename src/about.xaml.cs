/*
 * An about window with no state of its own; its OK button closes the window and does nothing else.
 */
using System.Windows;

namespace Cellular_Beam
{
    /// <summary>
    /// Interaction logic for about.xaml
    /// </summary>
    public partial class about : Window
    {
        public about()
        {
            InitializeComponent();
        }

        private void BOK_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
