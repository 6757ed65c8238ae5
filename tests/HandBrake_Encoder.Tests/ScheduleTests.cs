/*
 * Checks the schedule menu. It asks for a start time, then shows a countdown dialog while the main
 * window is hidden. When the countdown ends, the batch runs and writes one output per source plus
 * MergedOutput.mp4. Cancelling the countdown leaves the form idle with its file list intact. A
 * missing CLI location or an empty file list blocks scheduling.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace HandBrake_Encoder.Tests
{
    public class ScheduleTests : FormTestBase
    {
        /// <summary>
        /// Queues a handler for the start-time dialog that sets the picker and accepts.
        /// </summary>
        private void AnswerStartTime(DateTime start)
        {
            Answers.Enqueue(dialog =>
            {
                ((DateTimePicker)dialog.Controls["startDateTimePicker"]).Value = start;
                ((Button)dialog.AcceptButton).PerformClick();
            });
        }

        [Fact]
        public void ScheduledBatchStartsAtTheChosenTimeWhileTheWindowWaitsHidden()
        {
            MakeClip("in/a.avi", 1);
            var output = Directory.CreateDirectory(Path.Combine(Work, "out")).FullName;
            Prepare("-f mp4 -e x264 -q 30", output);
            // Three seconds ahead keeps the wait short while still making the countdown appear.
            var start = DateTime.Now.AddSeconds(3);
            AnswerStartTime(start);
            var windowHidden = false;
            // This handler only records visibility and clicks nothing, so the countdown closes
            // when the start time arrives.
            Answers.Enqueue(countdown => windowHidden = !Form.Visible);

            Menu("scheduleEncodingToolStripMenuItem1").PerformClick();

            // Start is cut to whole seconds, so for example 12:00:03.700 is compared as
            // 12:00:03.000.
            Assert.True(DateTime.Now >= start.AddMilliseconds(-start.Millisecond));
            Assert.True(windowHidden);
            Assert.True(Form.Visible);
            // The encode finishes in the background, so Pump waits until the results box reports
            // completion.
            Pump(() => Get<TextBox>("convertionResultsTextBox").Text.Contains("Conversion operation is complete"));
            Assert.True(File.Exists(Path.Combine(output, "a.mp4")));
            Assert.True(File.Exists(Path.Combine(output, "MergedOutput.mp4")));
        }

        [Fact]
        public void CancelledCountdownStartsNothing()
        {
            MakeClip("in/a.avi", 1);
            Prepare("-f mp4 -e x264 -q 30", Work);
            AnswerStartTime(DateTime.Now.AddHours(1));
            // Cancelling the countdown is the last answer, and the empty queue shows that no
            // further dialog opened.
            Answers.Enqueue(countdown => ((Button)countdown.CancelButton).PerformClick());

            Menu("scheduleEncodingToolStripMenuItem1").PerformClick();

            Assert.True(Form.Visible);
            Assert.Equal("Start Batch Operation", Get<Button>("encodeButton").Text);
            Assert.Equal("1", Get<Label>("fileCountLabel").Text);
            Assert.Empty(Answers);
        }

        [Fact]
        public void NothingIsScheduledWithoutTheEncoderOrFiles()
        {
            Start();
            Menu("scheduleEncodingToolStripMenuItem1").PerformClick();
            // With no CLI location set, the menu click puts this prompt into the location box.
            Assert.Equal("Please set the Handbrake CLI Location", Get<TextBox>("handBrakeCLILocationTextBox").Text);

            // The form cannot find a CLI at this path, so one click gives two messages: the
            // missing CLI and the empty file list.
            Get<TextBox>("handBrakeCLILocationTextBox").Text = "/usr/bin/HandBrakeCLI";
            Menu("scheduleEncodingToolStripMenuItem1").PerformClick();

            Assert.Equal(2, Messages.Count);
            Assert.Contains("Unable to find the Handbrake application.  Plese set the location before scheduling an encode time.", Messages[0]);
            Assert.Contains("Please select files to be encoded before scheduling an encode time.", Messages[1]);
        }
    }
}
