/*
 * Shows a window with no logic of its own; its BOK_Click handler only closes it.
 */
using System.Windows;

namespace Cellular_Beam
{
    /// <summary>
    /// Interaction logic for Help.xaml
    /// </summary>
    public partial class Help : Window
    {
        public Help()
        {
            // Builds the controls declared in Help.xaml.
            InitializeComponent();
        }

        private void BOK_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
