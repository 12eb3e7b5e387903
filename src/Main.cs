/*
 * Lets the user pick a serial device, connect to it, send commands and read back the reply to a
 * query. The device list is filled once on load, Connect turns the chosen display name into a port
 * name, and each Send waits up to a fixed limit before copying the reply into the read-only box.
 */
using System;
using System.Windows.Forms;

namespace ST5540BackUpApp
{
    /// <summary>メイン画面</summary>
    /// <remarks>機器との接続、コマンド送信、クエリ応答の表示を行います</remarks>
    public partial class Main : Form
    {
        /// <summary>クエリの応答待ち時間(ms)</summary>
        private const long QueryTimeout_ms = 1000;

        /// <summary>通信</summary>
        private Communication communication = new RS_USB();

        public Main()
        {
            InitializeComponent();
        }

        private void Main_Load(object sender, EventArgs e)
        {
            // Binding the list as DataSource makes the combo box's Text the selected display name,
            // which buttonConnect_Click reads.
            comboBoxDevice.DataSource = Communication.GetDeviceNames_ALL();
        }

        private void buttonConnect_Click(object sender, EventArgs e)
        {
            // GetComportNo reduces a display name such as "/dev/null (COM3)" to "COM3", as the
            // tests assert.
            communication.Connect(Communication.GetComportNo(comboBoxDevice.Text));
        }

        private void buttonSend_Click(object sender, EventArgs e)
        {
            // Cleared first, so a command that is not a query leaves the reply box empty.
            communication.RcvMsg = "";
            communication.SendQueryMsg(textBoxCommand.Text, QueryTimeout_ms);
            textBoxReply.Text = communication.RcvMsg;
        }

        private void buttonDisconnect_Click(object sender, EventArgs e)
        {
            communication.Disconnect();
        }
    }
}
