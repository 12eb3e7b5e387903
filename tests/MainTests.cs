/*
 * Exercises the main form and the serial classes inside a temporary directory. The constructor
 * links several names to /dev/null, starts a Python script that serves COM1, and waits for it to
 * appear; Dispose kills that process and removes the directory. The form tests drive it through
 * its controls by name and read its private communication field by reflection.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ST5540BackUpApp.Tests
{
    /// <summary>
    /// Runs each test in a new working directory holding links to serial devices, the ST5540
    /// stand-in's among them as COM1.
    /// </summary>
    public class MainTests : IDisposable
    {
        private readonly string directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private readonly Process instrument;

        public MainTests()
        {
            Directory.CreateDirectory(directory);
            // The links and the script's COM1 are created by relative name, so they land in this
            // directory.
            Directory.SetCurrentDirectory(directory);
            // COMX has no digits after COM, which DeviceListKeepsOnlyNamesWithAPortNumber uses to
            // check that it is left out of the list.
            foreach (string name in new[] { "COM3", "COM10", "COMX" })
            {
                Process.Start("ln", "-s /dev/null " + name).WaitForExit();
            }
            string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/st5540.py");
            instrument = Process.Start("python3", script + " COM1");
            // Polls every 50 ms until the script has created COM1, so no test lists or opens
            // devices before it exists.
            while (!File.Exists("COM1"))
            {
                System.Threading.Thread.Sleep(50);
            }
        }

        public void Dispose()
        {
            instrument.Kill();
            // Moves out of the directory first, since it is still the working directory when it is
            // deleted.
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
            var devices = Communication.GetDeviceNames_ALL().Cast<string>().ToList();
            // The expected order COM1, COM10, COM3 is ordinal string order, where "COM10" sorts
            // before "COM3". COMX is absent, so only three names come back.
            Assert.Equal(new[] { "COM1", "COM10", "COM3" }, devices.Select(Communication.GetComportNo));
            Assert.Equal("/dev/null (COM10)", devices[1]);
            // A name with no digits after COM yields just "COM".
            Assert.Equal("COM", Communication.GetComportNo("COMX"));
        }

        [Fact]
        public void MainWindowConnectsSendsASettingQueriesItAndDisconnects()
        {
            using (var form = new Main())
            {
                form.Show();
                var devices = (ComboBox)form.Controls.Find("comboBoxDevice", true)[0];
                // Selecting the COM1 entry sets the combo's Text, which buttonConnect_Click passes
                // through GetComportNo.
                devices.SelectedItem = devices.Items.Cast<string>().Single(name => name.EndsWith("(COM1)"));
                Click(form, "buttonConnect");
                form.Controls.Find("textBoxCommand", true)[0].Text = "VOLT 5";
                Click(form, "buttonSend");
                form.Controls.Find("textBoxCommand", true)[0].Text = "VOLT?";
                Click(form, "buttonSend");
                // The first send sets the value and the second queries it, so the reply "5" shows
                // the script kept state between the two commands.
                Assert.Equal("5", form.Controls.Find("textBoxReply", true)[0].Text);
                Click(form, "buttonDisconnect");
                var communication = (RS_USB)typeof(Main).GetField("communication", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                Assert.False(communication.SerialPort.IsOpen);
            }
        }

        [Fact]
        public void OnlyQueriesWaitForAReplyAndAnUnansweredOneTimesOut()
        {
            var serial = new RS_USB();
            Assert.True(serial.Connect("COM1"));
            // Sent before any VOLT setting, this query is expected to return false after 300 ms,
            // with RcvMsg set to "TIMEOUT".
            Assert.False(serial.SendQueryMsg("VOLT?", 300, true));
            Assert.Equal("TIMEOUT", serial.RcvMsg);
            var stopwatch = Stopwatch.StartNew();
            // A command without a question mark, given a 10 s limit, must return in under 5 s,
            // which shows that only queries wait for a reply.
            Assert.True(serial.SendQueryMsg("VOLT 5", 10000, true));
            Assert.True(stopwatch.ElapsedMilliseconds < 5000);
            Assert.True(serial.Disconnect());
        }

        private static void Click(Form form, string name)
        {
            ((Button)form.Controls.Find(name, true)[0]).PerformClick();
        }
    }
}
