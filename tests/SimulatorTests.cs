/*
 * Drives the main window through scripted simulator sessions and checks what it shows: the state
 * label, the LED colour, which buttons are enabled, the last menu text, the route deviation title
 * and the list of rate commands. Each test sets controls through On first, then flies a script of
 * newline-separated lines. The two helpers run in order: fly the script, wait until a plan is
 * active, then click Start. In position samples, latitude and longitude come first, the bank test
 * varies the fifth field, and the last field is shown as the route deviation in metres.
 */
using RenteLix.Properties;
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace RenteLix.Tests
{
    /// <summary>
    /// The jobs that run against the stand-in simulator. The sample plan's waypoints lie on
    /// 122 W at 47.0, 48.5 and 50.0 N; a degree of latitude is about 60 nm.
    /// </summary>
    public class SimulatorTests
    {
        /// <summary>
        /// At 47.75 N this sample is 0.75° from both 47.0 and 48.5 N, so roughly 45 nm from the
        /// waypoint behind and from the one ahead. Its last field, 20, is what the deviation title
        /// shows as 20 m.
        /// </summary>
        const string MidLeg = "47.75 -122 10000 0 0 20";

        /// <summary>
        /// Flies the script and presses Start once the plan is active.
        /// </summary>
        static void StartAccelerating(SimWindow window, string flight)
        {
            window.Fly(flight);
            // Start is clicked only after the plan is active, because the tests below assert that
            // the button is disabled while there is no plan.
            window.WaitForText("lbState", "FlightPlan active");
            window.Click("bStartAccel");
        }

        /// <summary>
        /// Accelerates to 4, slows down to 1 in the script's second part and speeds up to 4 again
        /// in its third.
        /// </summary>
        static void SlowsDownAndSpeedsUpAgain(SimWindow window, string flight)
        {
            StartAccelerating(window, flight);
            // The three waits are met one after another, so the rate must reach 4, drop to 1 and
            // climb back to 4 in that order.
            window.WaitForText("lbSimRate", "Current sim rate: 4");
            window.WaitForText("lbSimRate", "Current sim rate: 1");
            window.WaitForText("lbSimRate", "Current sim rate: 4");
        }

        /// <summary>
        /// Both rows start away from 1, in opposite directions. With 4, the rate halves to 2 and
        /// then to 1; with 0.25, it doubles to 0.5 and then to 1.
        /// </summary>
        [Theory]
        [InlineData("4", "rate 2")]
        [InlineData("0.25", "rate 0.5")]
        public void ConnectsAndStepsTheRateToOneBeforeWatching(string rate, string step)
        {
            using (SimWindow window = new SimWindow())
            {
                window.On(() => window.Control<CheckBox>("cbCrossTrack").Checked = true);
                // With no script flown yet, the state must still read Connecting after 2.5 s.
                Thread.Sleep(2500);
                Assert.Equal("Connecting", window.Text("lbState"));

                // The script's own rate line is recorded in SimRates, which is why it is the first
                // entry the check below expects.
                window.Fly("rate " + rate + "\n" + MidLeg + "\n");
                window.WaitForText("lbState", "No FlightPlan");
                // The LED is compared by a single pixel, at (8, 8) of the resource image.
                Assert.Equal(Resources.led_circle_green_dark.GetPixel(8, 8), window.Led);
                Assert.False(window.Enabled("bStartAccel") || window.Enabled("bStop"));

                // The deviation in the group title comes from the data loop only.
                window.WaitForText("gpCrossTrack", "Route deviation 20 m");
                // For rate 4 this expects rate 4, then rate 2, then rate 1, so the rate moves one
                // step at a time, doubling or halving, never jumping straight to 1.
                Assert.Equal(new[] { "rate " + rate, step, "rate 1" }, window.SimRates);
            }
        }

        [Fact]
        public void ReadsTheActivePlan()
        {
            using (SimWindow window = new SimWindow())
            {
                window.On(() => window.Control<RadioButton>("rbManual").Checked = true);
                // Each plan state is held for two samples in this order: sample plan, missing
                // plan, no plan, then the sample plan again. The awaited states below follow the
                // same order.
                window.Fly("plan sample.pln\n" + SimWindow.Hold(2, MidLeg) + "plan missing.pln\n" + SimWindow.Hold(2, MidLeg) +
                    "noplan\n" + SimWindow.Hold(2, MidLeg) + "plan sample.pln\n" + MidLeg + "\n");

                window.WaitForText("lbState", "FlightPlan active");
                Assert.Equal(Resources.led_circle_green_bright.GetPixel(8, 8), window.Led);
                Assert.True(window.Enabled("bStartAccel") && !window.Enabled("bStop"));
                window.Click("bStartAccel");

                // The missing plan file must leave no plan, shown by the dark green LED, even
                // though Start has been clicked.
                window.WaitFor(() => window.Led == Resources.led_circle_green_dark.GetPixel(8, 8), "the missing plan to leave no plan");

                // Deactivated while accelerating: the menu offers to start again.
                window.WaitForText("lbState", "No FlightPlan");
                Assert.False(window.Enabled("bStartAccel") || window.Enabled("bStop"));
                Assert.Equal("menu: RenteLix | Auto acceleration on", window.SimLines.Last(line => line.StartsWith("menu:")));

                // The final plan line activates the sample plan again, which enables Start once
                // more.
                window.WaitForText("lbState", "FlightPlan active");
                Assert.True(window.Enabled("bStartAccel"));
            }
        }

        /// <summary>
        /// The null row starts and stops with the buttons; the other rows use the menu entry or the
        /// key. With null, start + "\n" adds only a blank line to the script.
        /// </summary>
        [Theory]
        [InlineData(null, null)]
        [InlineData("menu Auto acceleration on", "menu Auto acceleration off")]
        [InlineData("key Shift+F9", "key Shift+F10")]
        public void AcceleratesByHandUpToTheMaximumAndStops(string start, string stop)
        {
            using (SimWindow window = new SimWindow())
            {
                window.On(() => window.Control<NumericUpDown>("nudActivationDist").Value = 100);
                window.Fly("plan sample.pln\n" + SimWindow.Hold(2, MidLeg) + start + "\n" + SimWindow.Hold(6, MidLeg) + stop + "\n" + SimWindow.Hold(4, MidLeg));

                window.WaitForText("lbState", "FlightPlan active");
                if (start == null) window.Click("bStartAccel");

                window.WaitForText("lbSimRate", "Current sim rate: 4");
                // Whichever way acceleration starts, Manual mode ends up selected and the menu
                // offers to turn acceleration off.
                Assert.True(window.On(() => window.Control<RadioButton>("rbManual").Checked));
                Assert.True(window.Enabled("bStop") && !window.Enabled("bStartAccel"));
                Assert.Equal("menu: RenteLix | Auto acceleration off", window.SimLines.Last(line => line.StartsWith("menu:")));
                // After 1.5 s more the rate must still be 4, the default maximum, so it does not
                // climb past it.
                Thread.Sleep(1500);
                Assert.Equal("Current sim rate: 4", window.Text("lbSimRate"));

                if (stop == null) window.Click("bStop");

                // No script rate line is sent here, so the list holds only the window's steps: 1
                // up to 2 and 4, then back down through 2 to 1 after the stop.
                window.WaitFor(() => window.SimRates.SequenceEqual(new[] { "rate 2", "rate 4", "rate 2", "rate 1" }), "the rate to step back to 1");
                Assert.True(window.Enabled("bStartAccel") && !window.Enabled("bStop"));
                Assert.Equal("menu: RenteLix | Auto acceleration on", window.SimLines.Last(line => line.StartsWith("menu:")));
            }
        }

        [Fact]
        public void SlowsDownNearTheWaypointAheadAndAfterTheOneBehind()
        {
            using (SimWindow window = new SimWindow())
            {
                // The six MidLeg samples, about 45 nm from either waypoint, let the rate reach 4
                // before the 18 nm samples slow it down.
                window.On(() => window.Control<NumericUpDown>("nudDistanceFrom").Value = 10);
                // 18 nm before and after the second waypoint, heading north.
                SlowsDownAndSpeedsUpAgain(window, "plan sample.pln\n" + SimWindow.Hold(6, MidLeg) + SimWindow.Hold(4, "48.2 -122 10000 0 0 20") + SimWindow.Hold(4, "48.8 -122 10000 0 0 20"));
            }
        }

        [Fact]
        public void SlowsDownInABankBeyondTheLimit()
        {
            using (SimWindow window = new SimWindow())
            {
                // Only the fifth field changes across the three groups: 0, then -10, then 3. The
                // first waypoint is 0.1°, about 6 nm, away throughout.
                window.On(() => window.Control<RadioButton>("rbBankAngle").PerformClick());
                // Near the first waypoint, where the distance rule would slow down.
                SlowsDownAndSpeedsUpAgain(window, "plan sample.pln\n" + SimWindow.Hold(6, "47.1 -122 1000 0 0 20") + SimWindow.Hold(4, "47.1 -122 1000 0 -10 20") + SimWindow.Hold(4, "47.1 -122 1000 0 3 20"));
            }
        }

        [Fact]
        public void SlowsDownOffTheRouteAndHoldsBetweenTheLimits()
        {
            using (SimWindow window = new SimWindow())
            {
                window.On(() => window.Control<CheckBox>("cbCrossTrack").Checked = true);
                // The deviation is 500 m for one sample, then 120 m, then -20 m.
                StartAccelerating(window, "plan sample.pln\n" + SimWindow.Hold(6, MidLeg) + "47.75 -122 10000 0 0 500\n" +
                    SimWindow.Hold(4, "47.75 -122 10000 0 0 120") + SimWindow.Hold(4, "47.75 -122 10000 0 0 -20"));

                window.WaitForText("lbSimRate", "Current sim rate: 4");
                window.WaitForText("gpCrossTrack", "Route deviation 120 m");
                // At 120 m the rate reads 2, and it still reads 2 after 1.5 s, so it neither
                // climbs back to 4 nor drops to 1.
                Assert.Equal("Current sim rate: 2", window.Text("lbSimRate"));
                Thread.Sleep(1500);
                Assert.Equal("Current sim rate: 2", window.Text("lbSimRate"));

                // At -20 m the rate climbs back to 4.
                window.WaitForText("gpCrossTrack", "Route deviation -20 m");
                window.WaitForText("lbSimRate", "Current sim rate: 4");
            }
        }

        [Fact]
        public void StartsAndStopsByItselfAtTheActivationDistance()
        {
            using (SimWindow window = new SimWindow())
            {
                window.On(() =>
                {
                    window.Control<NumericUpDown>("nudDistanceTo").Value = 5;
                    window.Control<NumericUpDown>("nudDistanceFrom").Value = 5;
                });
                // 10 nm from the first waypoint, 30 nm from it, 10 nm from the last.
                window.Fly("plan sample.pln\n" + SimWindow.Hold(3, "47.1667 -122 1000 0 0 20") + SimWindow.Hold(5, "47.5 -122 10000 0 0 20") +
                    SimWindow.Hold(8, "49.8333 -122 1000 0 0 20"));

                window.WaitForText("lbSimRate", "Current sim rate: 4");
                string[] lines = window.SimLines;
                // IndexOf finds the first matching line. So rate 2 must come after the first 47.5
                // sample, which means no acceleration began during the 10 nm samples.
                Assert.True(Array.IndexOf(lines, "rate 2") > Array.IndexOf(lines, "position 47.5 -122 10000 0 0 20"), "started within the activation distance");
                Assert.True(window.Enabled("bStop") && !window.Enabled("bStartAccel"));
                Assert.Equal("menu: RenteLix | Auto acceleration off", lines.Last(line => line.StartsWith("menu:")));

                // Near the last waypoint it stays stopped.
                window.WaitFor(() => window.SimLines.Count(line => line == "position 49.8333 -122 1000 0 0 20") == 8, "the samples near the last waypoint");
                Assert.Equal(new[] { "rate 2", "rate 4", "rate 2", "rate 1" }, window.SimRates);
                Assert.Equal("menu: RenteLix | Auto acceleration on", window.SimLines.Last(line => line.StartsWith("menu:")));
            }
        }

        [Fact]
        public void PausesOnceBeforeTheDestinationAndIgnoresPausedSamples()
        {
            using (SimWindow window = new SimWindow())
            {
                window.On(() =>
                {
                    window.Control<CheckBox>("cbPause").Checked = true;
                    window.Control<CheckBox>("cbCrossTrack").Checked = true;
                });
                // 60 nm from the last waypoint, inside the pause distance of 90 nm.
                StartAccelerating(window, "plan sample.pln\n" + SimWindow.Hold(5, MidLeg) + "49 -122 10000 0 0 30\n" + SimWindow.Hold(6, "49 -122 10000 0 0 40") +
                    "unpause\n" + SimWindow.Hold(8, "49.1 -122 10000 0 0 50"));

                window.WaitForText("lbSimRate", "Current sim rate: 4");
                window.WaitForText("gpCrossTrack", "Route deviation 30 m");
                // The count reaches five while the six 40 m samples are sent. The title must still
                // read 30 m after that, so samples sent while paused do not update it.
                window.WaitFor(() => window.SimLines.Count(line => line == "position 49 -122 10000 0 0 40") == 5, "samples while paused");
                Thread.Sleep(300);
                Assert.Equal("Route deviation 30 m", window.Text("gpCrossTrack"));

                // After unpause, the 50 m samples at 49.1 N update the title again. By then the
                // rate must have stepped back to 1 and Start must be enabled.
                window.WaitForText("gpCrossTrack", "Route deviation 50 m");
                Assert.Equal(new[] { "rate 2", "rate 4", "rate 2", "rate 1" }, window.SimRates);
                Assert.True(window.Enabled("bStartAccel") && !window.Enabled("bStop"));
                Thread.Sleep(1500);
                // There must be exactly one paused line, even though the 49.1 N samples, about 54
                // nm from the last waypoint, are still inside 90 nm.
                Assert.Single(window.SimLines, "paused");

                // Lowering the pause distance to 80 nm, which still contains 54 nm, must bring a
                // second pause.
                window.On(() => window.Control<NumericUpDown>("nudPause").Value = 80);
                window.WaitFor(() => window.SimLines.Count(line => line == "paused") == 2, "a new pause distance to pause again");
            }
        }

        [Fact]
        public void ClosesWhenTheSimulatorQuits()
        {
            using (SimWindow window = new SimWindow())
            {
                // Quit follows a single MidLeg sample. AnswerQuit(true) answers yes to the quit
                // question, and the form must end up disposed.
                window.Fly(MidLeg + "\nquit\n");
                window.AnswerQuit(true);
                window.WaitFor(() => window.Form.IsDisposed, "the window to close");
            }
        }

        [Fact]
        public void LogsAnErrorWithItsTimeAndGoesOn()
        {
            // The start time is set one second back, so a log written within the same second as
            // this line still passes the LastWriteTime >= start filter.
            DateTime start = DateTime.Now.AddSeconds(-1);
            using (SimWindow window = new SimWindow())
            {
                Directory.CreateDirectory(SimWindow.Folder);
                // The plan has a FlightPlan element but no waypoints.
                File.WriteAllText(Path.Combine(SimWindow.Folder, "empty.pln"), "<SimBase.Document><FlightPlan.FlightPlan></FlightPlan.FlightPlan></SimBase.Document>");
                window.Fly("plan empty.pln\n" + SimWindow.Hold(3, MidLeg) + "noplan\n" + MidLeg + "\n");

                window.WaitForText("lbState", "FlightPlan active");
                // Reaching No FlightPlan after the noplan line shows the window kept running after
                // the error.
                window.WaitForText("lbState", "No FlightPlan");
            }

            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "RenteLix_P3D_V3 Files");
            // Single needs exactly one recent log that mentions ArgumentOutOfRangeException; with
            // none, or with two, it throws and the test fails.
            string log = new DirectoryInfo(folder).GetFiles("RenteLix_log_??????.txt").Where(file => file.LastWriteTime >= start)
                .Select(file => File.ReadAllText(file.FullName)).Single(text => text.Contains("ArgumentOutOfRangeException"));
            // Today's short date followed by a space must appear in the log, as the date part of
            // the error's time.
            Assert.Contains(DateTime.Now.ToString("d") + " ", log);
        }
    }
}
