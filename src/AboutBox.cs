using System.Windows.Forms;

namespace HandBrake_Encoder
{
    /*************************************************************************************
     * 
     *          class AboutBox
     * 
     *************************************************************************************/
    public partial class AboutBox : Form
    {
        /// <summary>
        /// Shows the program's name and version as the assembly states them
        /// </summary>
        public AboutBox()
        {
            InitializeComponent();
            productLabel.Text = Application.ProductName;
            versionLabel.Text = "Version " + Application.ProductVersion;
        }
    }
}
