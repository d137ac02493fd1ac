/*
 * Checks the main window on its own: the state, LED, default maximum rate and documents folder it
 * opens with, and how the maximum-rate box snaps. The second test changes settings, declines and
 * then accepts the quit question, calls Settings.Default.Reload and opens a fresh window to read
 * the saved values back.
 */
using RenteLix.Properties;
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace RenteLix.Tests
{
    public class WindowTests
    {
        [Fact]
        public void OpensConnecting()
        {
            using (SimWindow window = new SimWindow())
            {
                // The title must contain "_P3D_V3)", matching the folder name checked below.
                Assert.Contains("_P3D_V3)", window.On(() => window.Form.Text));
                Assert.Equal("Connecting", window.Text("lbState"));
                Assert.Equal(Resources.led_circle_yellow_bright.GetPixel(8, 8), window.Led);
                Assert.Equal(4m, window.Control<NumericUpDown>("nudMaxAccel").Value);
                Assert.True(Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "RenteLix_P3D_V3 Files")));
            }
        }

        [Fact]
        public void SnapsTheMaximumRateAndSavesTheSettingsWhenClosed()
        {
            using (SimWindow window = new SimWindow())
            {
                NumericUpDown maxRate = window.Control<NumericUpDown>("nudMaxAccel");
                // Worked steps: one up from 4 gives 8; two down from 8 give 4, then 2; two more
                // down give 1, then stay at 1, since the box stops at 1 in this sequence.
                window.On(() => maxRate.UpButton());
                Assert.Equal(8m, window.On(() => maxRate.Value));
                window.On(() => { maxRate.DownButton(); maxRate.DownButton(); });
                Assert.Equal(2m, window.On(() => maxRate.Value));
                window.On(() => { maxRate.DownButton(); maxRate.DownButton(); });
                Assert.Equal(1m, window.On(() => maxRate.Value));

                window.On(() =>
                {
                    window.Control<NumericUpDown>("nudPause").Value = 45;
                    window.Control<CheckBox>("cbPause").Checked = true;
                    window.Control<RadioButton>("rbBankAngle").PerformClick();
                    window.Control<RadioButton>("rbManual").Checked = true;
                });

                // Close(false) declines the quit question. Once the question window has gone, only
                // the main form is open and it must still be visible.
                window.Close(false);
                window.WaitFor(() => window.On(() => Application.OpenForms.Count) == 1, "the quit question to go");
                Assert.True(window.On(() => window.Form.Visible));

                window.Close(true);
                window.WaitFor(() => window.Form.IsDisposed, "the window to close");
            }

            // Reload re-reads the stored settings, so the new window shows what the first window
            // saved when it closed.
            Settings.Default.Reload();
            using (SimWindow window = new SimWindow(false))
            {
                Assert.Equal(1m, window.Control<NumericUpDown>("nudMaxAccel").Value);
                Assert.Equal(45m, window.Control<NumericUpDown>("nudPause").Value);
                Assert.True(window.On(() => window.Control<CheckBox>("cbPause").Checked));
                Assert.True(window.On(() => window.Control<RadioButton>("rbBankAngle").Checked));
                Assert.True(window.On(() => window.Control<RadioButton>("rbManual").Checked));
            }
        }
    }
}
