using System.Windows.Forms;

namespace HandBrake_Encoder
{
    /*************************************************************************************
     * 
     *          class SavePreset
     * 
     *************************************************************************************/
    public partial class SavePreset : Form
    {
        /// <summary>
        /// The name the user entered for the new preset, read after ShowDialog returns OK
        /// </summary>
        public string NewName
        {
            get { return nameTextBox.Text; }
        }

        public SavePreset()
        {
            InitializeComponent();
        }
    }
}
