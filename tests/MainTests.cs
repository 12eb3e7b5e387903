using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ST5540BackUpApp.Tests
{
    /// <summary>Runs each test in a new working directory holding links to serial devices.</summary>
    public class MainTests : IDisposable
    {
        private readonly string directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public MainTests()
        {
            Directory.CreateDirectory(directory);
            Directory.SetCurrentDirectory(directory);
            foreach (string name in new[] { "COM3", "COM10", "COMX" })
            {
                Process.Start("ln", "-s /dev/null " + name).WaitForExit();
            }
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(Path.GetTempPath());
            Directory.Delete(directory, true);
        }

        [Fact]
        public void MainWindowListsTheSerialDevices()
        {
            using (var form = new Main())
            {
                form.Show();
                var devices = (ComboBox)form.Controls.Find("comboBoxDevice", true)[0];
                Assert.Contains("/dev/null (COM3)", devices.Items.Cast<object>());
            }
        }

        [Fact]
        public void DeviceListKeepsOnlyNamesWithAPortNumber()
        {
            Assert.Equal(new object[] { "/dev/null (COM10)", "/dev/null (COM3)" }, Communication.GetDeviceNames_ALL().ToArray());
            Assert.Equal("COM12", Communication.GetComportNo("USB Serial Port (COM12)"));
            Assert.Equal("COM", Communication.GetComportNo("COMX"));
        }
    }
}
