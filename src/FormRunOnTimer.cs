using System;
using System.Windows.Forms;

namespace HandBrake_Encoder
{
    /*************************************************************************************
     * 
     *          class FormRunOnTimer
     * 
     *************************************************************************************/
    public partial class FormRunOnTimer : Form
    {
        private readonly DateTime timeToStart;

        /// <summary>
        /// Counts down to the given time and closes with OK when it is reached; Cancel closes it
        /// with Cancel
        /// </summary>
        /// <param name="timeToStart"></param>
        public FormRunOnTimer(DateTime timeToStart)
        {
            this.timeToStart = timeToStart;
            InitializeComponent();
        }

        private void FormRunOnTimer_Load(object sender, EventArgs e)
        {
            countdownTimer.Start();
        }

        private void countdownTimer_Tick(object sender, EventArgs e)
        {
            TimeSpan timeLeft = timeToStart - DateTime.Now;

            if (timeLeft <= TimeSpan.Zero)
            {
                countdownTimer.Stop();
                DialogResult = DialogResult.OK;
                return;
            }

            timeLeftLabel.Text = "Encoding starts in " + timeLeft.ToString(@"d\.hh\:mm\:ss");
        }
    }
}
