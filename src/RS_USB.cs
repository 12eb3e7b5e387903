/*
 * Sends text commands over a serial port at 9600 baud and reads line-based replies. Connect
 * creates and opens the SerialPort that the other methods share, so it must run first. SendMsg
 * adds CR LF to each command, and ReceiveMsg polls until a line feed arrives or the timeout
 * passes, leaving the reply in RcvMsg. SendQueryMsg discards pending input, sends, and reads a
 * reply only for commands containing a question mark. Most failures show a message box and return
 * false.
 */
using System;
using System.Diagnostics;
using System.IO.Ports;
using System.Windows.Forms;

namespace ST5540BackUpApp
{
    public class RS_USB : Communication
    {
        /// <summary>SerialPort</summary>
        public SerialPort SerialPort;

        /// <summary>
        /// Connect(Serial)
        /// </summary>
        public override bool Connect(string port)
        {
            bool sRet = false;
            try
            {
                // Each call replaces the field with a new port object. Settings other than the
                // port name and baud rate keep the SerialPort defaults.
                this.SerialPort = new SerialPort();

                this.SerialPort.PortName = port;
                this.SerialPort.BaudRate = 9600;

                this.SerialPort.Open();

                sRet = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return sRet;
        }

        /// <summary>
        /// Disconnect(Serial)
        /// </summary>
        public override bool Disconnect()
        {
            bool sRet = false;
            try
            {
                // If Connect never ran, SerialPort is null, and the catch reports the resulting
                // exception.
                if (this.SerialPort.IsOpen)
                {
                    this.SerialPort.Close();
                }
                this.SerialPort.Dispose();

                sRet = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return sRet;
        }

        /// <summary>
        /// Send Message
        /// </summary>
        public override bool SendMsg(string SndMsg)
        {
            bool sRet = false;
            try
            {
                // Every message ends with CR LF, so callers pass only the bare command text.
                SndMsg = SndMsg + "\r\n";
                this.SerialPort.Write(SndMsg);

                sRet = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return sRet;
        }

        /// <summary>
        /// Read Message
        /// </summary>
        public override bool ReceiveMsg(long timeout_ms, bool NoTIMEOUT)
        {
            bool sRet = false;
            bool received = false;
            string buffer = "";
            var msgBuilder = new System.Text.StringBuilder();
            Stopwatch oStopWatch = new Stopwatch();

            try
            {
                this.RcvMsg = "";

                oStopWatch.Start();
                // The loop polls without sleeping and runs at least once, so a zero timeout still
                // checks any data already waiting.
                do
                {
                    if (this.SerialPort.BytesToRead > 0)
                    {
                        buffer = this.SerialPort.ReadExisting();
                        // Carriage returns are removed so only LF ends a reply. For example, the
                        // chunks "12." then "5\r\nX" give RcvMsg "12.5", and the "X" after the
                        // first LF is dropped.
                        buffer = buffer.Replace("\r", "");
                        if (buffer.IndexOf("\n") >= 0)
                        {
                            buffer = buffer.Substring(0, buffer.IndexOf("\n"));
                            msgBuilder.Append(buffer);
                            this.RcvMsg = msgBuilder.ToString();
                            received = true;
                            break;
                        }
                        else
                        {
                            msgBuilder.Append(buffer);
                        }
                    }
                }
                while (oStopWatch.ElapsedMilliseconds <= timeout_ms);

                // On timeout RcvMsg becomes "TIMEOUT" and the method returns false. Passing
                // NoTIMEOUT as true suppresses the message box.
                if (!received)
                {
                    this.RcvMsg = "TIMEOUT";
                    if (NoTIMEOUT == false)
                    {
                        MessageBox.Show(this.RcvMsg);
                    }

                    return sRet;
                }
                oStopWatch.Stop();

                sRet = true;
            }
            catch (Exception ex)
            {
                // Exceptions leave "Error" in RcvMsg, so callers that check the text can also
                // detect the failure.
                this.RcvMsg = "Error";
                MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return sRet;
        }

        /// <summary>
        /// Send/Receive Message
        /// </summary>
        public override bool SendQueryMsg(string SndMsg, long timeout_ms, bool NoTIMEOUT)
        {
            bool sRet = false;

            try
            {
                // Stale bytes are discarded first so that a leftover line is not read as the reply
                // to this command.
                if (this.SerialPort.BytesToRead > 0)
                {
                    this.SerialPort.ReadExisting();
                }
            }
            catch
            {
                this.RcvMsg = "Error";
                return sRet;
            }

            sRet = this.SendMsg(SndMsg);
            if (sRet == true)
            {
                // For commands without "?", no read happens and the result reflects only the send.
                if (SndMsg.Contains("?"))
                {
                    sRet = this.ReceiveMsg(timeout_ms, NoTIMEOUT);
                }
            }

            return sRet;
        }
    }
}
