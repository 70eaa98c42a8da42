/*
 * Edits the project details shown on reports as a seven-entry string array in a fixed order. The
 * constructor fills the boxes from that array, OK builds a new array from the boxes, and Cancel
 * closes without changing it.
 */
namespace Cellular_Beam
{
    /// <summary>
    /// Interaction logic for Product.xaml
    /// </summary>
    public partial class Product : System.Windows.Window
    {
        /// <summary>
        /// Null until a non-null array is passed in or OK is pressed. The caller reads it after the
        /// dialog closes.
        /// </summary>
        public string[] Project { get; set; }
        public Product(string[] Pro)
        {
            InitializeComponent();
            // A non-null array must hold at least seven entries. Indexes 0 to 6 map to project,
            // number, subject, revision, company, designer and date.
            if (Pro != null)
            {
                Project = Pro;
                TProject.Text = Project[0];
                TNumber.Text = Project[1];
                TSubject.Text = Project[2];
                TRev.Text = Project[3];
                TCompany.Text = Project[4];
                TDesign.Text = Project[5];
                TDate.Text = Project[6];
            }
        }
        private void BOK_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (TProject.Text == "") TProject.Text = "";
            if (TNumber.Text == "") TNumber.Text = "";
            if (TSubject.Text == "") TSubject.Text = "";
            if (TRev.Text == "") TRev.Text = "";
            if (TRev.Text == "") TRev.Text = "";
            if (TCompany.Text == "") TCompany.Text = "";
            if (TDesign.Text == "") TDesign.Text = "";
            if (TDate.Text == "") TDate.Text = "";

            // OK assigns a new array, so the array the caller passed in stays unchanged.
            Project = new string[7];
            Project[0] = TProject.Text;
            Project[1] = TNumber.Text;
            Project[2] = TSubject.Text;
            Project[3] = TRev.Text;
            Project[4] = TCompany.Text;
            Project[5] = TDesign.Text;
            Project[6] = TDate.Text;

            this.Close();
        }

        private void BCANCEL_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
