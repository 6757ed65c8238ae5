using System.Reflection;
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
        /// Shows the program's name and version as its assembly states them
        /// </summary>
        public AboutBox()
        {
            InitializeComponent();
            var assembly = typeof(AboutBox).Assembly;
            productLabel.Text = assembly.GetCustomAttribute<AssemblyProductAttribute>().Product;
            versionLabel.Text = "Version " + assembly.GetName().Version;
        }
    }
}
