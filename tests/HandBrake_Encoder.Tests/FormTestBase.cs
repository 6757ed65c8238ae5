using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using HandBrake_Encoder.Properties;
using Xunit;

namespace HandBrake_Encoder.Tests
{
    /// <summary>
    /// Starts the main form as Program does, on fresh settings and custom presets, in a folder of
    /// the test's own. Modal message boxes are answered and their texts kept in Messages; other
    /// dialogs are answered, in order, by the actions queued in Answers.
    /// </summary>
    public abstract class FormTestBase : IDisposable
    {
        protected readonly string Work = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
        protected readonly List<string> Messages = new List<string>();
        protected readonly Queue<Action<Form>> Answers = new Queue<Action<Form>>();
        protected handBrakeBatchEncoder Form;
        private readonly System.Windows.Forms.Timer answerTimer = new System.Windows.Forms.Timer { Interval = 100 };

        protected static readonly string HandBrakeFolder =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "HandBrake");

        protected FormTestBase()
        {
            Settings.Default.Reset();
            new Presets().GetCustomPresets().Clear();
            File.Delete(Path.Combine(HandBrakeFolder, "customPresets.bin"));
            answerTimer.Tick += AnswerOpenDialogs;
            answerTimer.Start();
        }

        protected handBrakeBatchEncoder Start()
        {
            Form = new handBrakeBatchEncoder();
            Form.Show();
            Pump(() => (bool)typeof(handBrakeBatchEncoder).GetField("isShown", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form));
            return Form;
        }

        /// <summary>
        /// Closes the form and starts it again on the settings as saved, as the next start does.
        /// </summary>
        protected handBrakeBatchEncoder Restart()
        {
            Form.Close();
            Form.Dispose();
            Settings.Default.Reload();
            return Start();
        }

        protected T Get<T>(string name) where T : Control
        {
            return (T)Form.Controls.Find(name, true).Single();
        }

        protected ToolStripMenuItem Menu(string name)
        {
            return (ToolStripMenuItem)typeof(handBrakeBatchEncoder).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);
        }

        /// <summary>
        /// Raises a control's event through its protected On… method, so that the handler the
        /// designer wired to it runs.
        /// </summary>
        protected static void Raise(Control control, string onEvent, EventArgs args)
        {
            control.GetType().GetMethod(onEvent, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { args.GetType() }, null)
                .Invoke(control, new object[] { args });
        }

        protected static void Pump(Func<bool> done)
        {
            var end = DateTime.Now.AddSeconds(60);
            while (!done())
            {
                if (DateTime.Now > end)
                {
                    throw new TimeoutException();
                }
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        protected string MakeFile(string relativePath, string content = "x")
        {
            var path = Path.Combine(Work, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, content);
            return path;
        }

        protected static string Run(string program, string arguments)
        {
            var startInfo = new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true };
            using (var process = Process.Start(startInfo))
            {
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
                return output;
            }
        }

        protected string MakeClip(string relativePath, int seconds, string size = "64x48", string codec = "mpeg4")
        {
            var path = Path.Combine(Work, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            Run("ffmpeg", "-nostdin -loglevel error -f lavfi -i testsrc=size=" + size + ":rate=10:duration=" + seconds + " -c:v " + codec + " \"" + path + "\"");
            return path;
        }

        /// <summary>
        /// Starts the form with the encoder found, the command given and the files of Work/in listed.
        /// </summary>
        protected void Prepare(string command, string output)
        {
            Start();
            Get<TextBox>("handBrakeCLILocationTextBox").Text = "/usr/bin/HandBrakeCLI";
            Get<TextBox>("handBrakeCMDTextBox").Text = command;
            Get<TextBox>("folderTextBox").Text = Path.Combine(Work, "in");
            Raise(Get<TextBox>("folderTextBox"), "OnKeyDown", new KeyEventArgs(Keys.Return));
            Get<TextBox>("encodeLocationTextBox").Text = output;
            Raise(Get<TextBox>("encodeLocationTextBox"), "OnLeave", EventArgs.Empty);
        }

        private void AnswerOpenDialogs(object sender, EventArgs e)
        {
            foreach (var dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
            {
                if (dialog.GetType().Name == "MessageBoxForm")
                {
                    // The message is drawn, not held by a control: read it from the box's fields.
                    Messages.Add(string.Join(" ", dialog.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                        .Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(dialog))));
                    dialog.Close();
                }
                else if (Answers.Count > 0)
                {
                    Answers.Dequeue()(dialog);
                }
            }
        }

        public void Dispose()
        {
            answerTimer.Dispose();
            if (Form != null)
            {
                Form.Close();
                Form.Dispose();
            }
            Settings.Default.Reset();
            Directory.Delete(Work, true);
        }
    }
}
