using RenteLix.Properties;
using System;
using System.Configuration;
using System.Globalization;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RenteLix.Tests
{
    /// <summary>
    /// Runs MainDialog.Instance on a UI thread of its own, with the default settings, and lets the
    /// stand-in simulator fly a script once Fly is called. The stand-in's "sim:" lines are
    /// captured from the console.
    /// </summary>
    sealed class SimWindow : IDisposable
    {
        static readonly StringWriter console = new StringWriter();
        static readonly TextWriter synchronizedConsole = TextWriter.Synchronized(console);

        public MainDialog Form;
        readonly Thread thread;
        int outputStart;

        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "RenteLix.Tests");

        /// <summary>
        /// Opens the window with the default settings, or with the saved ones.
        /// </summary>
        public SimWindow(bool defaultSettings = true)
        {
            Console.SetOut(synchronizedConsole);
            Environment.SetEnvironmentVariable("SIM_SCRIPT", null);
            if (defaultSettings)
            {
                foreach (SettingsProperty setting in Settings.Default.Properties)
                {
                    Settings.Default[setting.Name] = Convert.ChangeType(setting.DefaultValue, setting.PropertyType, CultureInfo.InvariantCulture);
                }
            }
            thread = new Thread(() =>
            {
                Form = MainDialog.Instance;
                Application.Run(Form);
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            WaitFor(() => Form != null && Form.IsHandleCreated && Form.Visible, "the main window");
        }

        /// <summary>
        /// Writes the script beside a copy of sample.pln and starts the simulator with it; the
        /// program connects at its next try.
        /// </summary>
        public void Fly(string script)
        {
            Directory.CreateDirectory(Folder);
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(SimWindow).Assembly.Location), "sample.pln"), Path.Combine(Folder, "sample.pln"), true);
            File.WriteAllText(Path.Combine(Folder, "flight.txt"), script);
            outputStart = console.ToString().Length;
            Environment.SetEnvironmentVariable("SIM_SCRIPT", Path.Combine(Folder, "flight.txt"));
        }

        /// <summary>
        /// A position line held for the given seconds.
        /// </summary>
        public static string Hold(int seconds, string position)
        {
            return string.Concat(Enumerable.Repeat(position + "\n", seconds));
        }

        public T On<T>(Func<T> read)
        {
            return (T)Form.Invoke(read);
        }

        public void On(Action action)
        {
            Form.Invoke(action);
        }

        public T Control<T>(string name) where T : Control
        {
            return On(() => (T)Form.Controls.Find(name, true).Single());
        }

        public string Text(string name)
        {
            return On(() => Control<Control>(name).Text);
        }

        public bool Enabled(string name)
        {
            return On(() => Control<Control>(name).Enabled);
        }

        public string[] SimRates
        {
            get { return SimLines.Where(line => line.StartsWith("rate ")).ToArray(); }
        }

        public void Click(string name)
        {
            On(() => Control<Button>(name).PerformClick());
        }

        public Color Led
        {
            get { return On(() => ((Bitmap)Control<PictureBox>("pbRec").Image).GetPixel(8, 8)); }
        }

        /// <summary>
        /// The stand-in's lines since Fly, without the "sim: " in front.
        /// </summary>
        public string[] SimLines
        {
            get { return console.ToString().Substring(outputStart).Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Select(line => line.Replace("sim: ", "")).ToArray(); }
        }

        public void WaitFor(Func<bool> condition, string what, int seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "Timed out waiting for " + what);
                Thread.Sleep(50);
            }
        }

        public void WaitForText(string name, string text)
        {
            WaitFor(() => Text(name) == text, name + " to read " + text);
        }

        /// <summary>
        /// Waits for the quit question and answers it.
        /// </summary>
        public void AnswerQuit(bool yes)
        {
            Form question = null;
            WaitFor(() => (question = On(() => Application.OpenForms.Cast<Form>().FirstOrDefault(form => form != Form && form.Visible))) != null, "the quit question");
            question.Invoke((Action)(() => question.Controls.OfType<Button>().Single(button => button.Text == (yes ? "Yes" : "No")).PerformClick()));
        }

        public void Close(bool yes)
        {
            Form.BeginInvoke((Action)(() => Form.Close()));
            AnswerQuit(yes);
        }

        public void Dispose()
        {
            if (thread.IsAlive && !Form.IsDisposed)
            {
                Close(true);
            }
            thread.Join(10000);
            Environment.SetEnvironmentVariable("SIM_SCRIPT", null);
        }
    }
}
