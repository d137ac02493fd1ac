using RenteLix.Properties;
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace RenteLix.Tests
{
    public class StartTests
    {
        [Fact]
        public void OpensConnectingWithTheSavedSettings()
        {
            using (SimWindow window = new SimWindow())
            {
                Assert.Contains("_P3D_V3)", window.On(() => window.Form.Text));
                Assert.Equal("Connecting", window.Text("lbState"));
                Assert.Equal(Resources.led_circle_yellow_bright.GetPixel(8, 8), window.Led);
                Assert.Equal(4m, window.Control<NumericUpDown>("nudMaxAccel").Value);
                Assert.True(Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "RenteLix_P3D_V3 Files")));
            }
        }
    }
}
