using System;
using System.Windows.Forms;

namespace HandBrake_Encoder
{
    /*************************************************************************************
     * 
     *          class FormScheduler
     * 
     *************************************************************************************/
    public partial class FormScheduler : Form
    {
        /// <summary>
        /// The date and time at which the batch is to start, set when the user confirms with OK
        /// </summary>
        public DateTime timeToStart;

        public FormScheduler()
        {
            InitializeComponent();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            timeToStart = startDateTimePicker.Value;
        }
    }
}
