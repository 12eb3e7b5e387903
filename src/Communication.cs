/*
 * Defines a base for device messaging whose virtual connect, disconnect, send, receive and query
 * operations report failure unless overridden, plus static helpers for serial ports.
 * GetDeviceNames_ALL asks WMI for plug-and-play devices, keeps the names that contain a "(COMn)"
 * tag, and orders them by the port name GetComportNo extracts from each.
 */
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Text.RegularExpressions;

namespace ST5540BackUpApp
{
    /// <summary>通信クラス</summary>
    /// <remarks>通信処理の基底クラスです</remarks>
    public class Communication
    {
        /// <summary>受信メッセージ</summary>
        public string RcvMsg = "";

        /// <summary>接続</summary>
        /// <param name="port">接続先</param>
        /// <returns></returns>
        public virtual bool Connect(string port)
        {
            // The base implementation opens nothing and returns false; an override has to supply
            // the actual connection.
            return false;
        }

        /// <summary>切断</summary>
        public virtual bool Disconnect()
        {
            return false;
        }

        /// <summary>メッセージ送信</summary>
        public virtual bool SendMsg(string SndMsg)
        {
            return false;
        }

        /// <summary>メッセージ受信</summary>
        public virtual bool ReceiveMsg(long timeout_ms, bool NoTIMEOUT)
        {
            // Here timeout_ms and NoTIMEOUT are ignored; the base reports failure and leaves
            // RcvMsg unchanged.
            return false;
        }

        /// <summary>クエリ送信</summary>
        public virtual bool SendQueryMsg(string SndMsg, long timeout_ms, bool NoTIMEOUT = false)
        {
            return false;
        }

        /// <summary>GetDeviceNames_ALL</summary>
        /// <remarks>GetDeviceNames_ALL</remarks>
        public static System.Collections.ArrayList GetDeviceNames_ALL()
        {
            List<string> deviceNameList = new List<string>();
            // Only names holding the "(COMn)" port that GetComportNo reads are listed.
            Regex regex = new Regex(@"\(COM[0-9]+\)");
            var searcher = new ManagementClass("Win32_PnPEntity");
            // Each Win32_PnPEntity instance is one plug-and-play device; the null check below
            // skips entities that have no Name.
            foreach (ManagementObject device in searcher.GetInstances())
            {
                var name = device.GetPropertyValue("Name");
                if (name != null)
                {
                    var deviceName = name.ToString();
                    if (regex.IsMatch(deviceName))
                    {
                        deviceNameList.Add(deviceName);
                    }
                }
            }

            // OrderBy is deferred, so the sort runs only when the loop below enumerates it while
            // copying into the untyped ArrayList that callers receive.
            var sortedDeviceNameList = deviceNameList.OrderBy(deviceName => GetComportNo(deviceName));

            var tempArraylist = new System.Collections.ArrayList();
            foreach (string itemvalue in sortedDeviceNameList)
            {
                tempArraylist.Add(itemvalue);
            }

            return (tempArraylist);
        }

        /// <summary>COMポート名取得</summary>
        /// <param name="deviceName">デバイス名</param>
        /// <returns>COMポート名</returns>
        public static string GetComportNo(string deviceName)
        {
            string pattern = @"(\(COM)(?<portNo>[0-9]+)(\))";
            // For "USB Serial Device (COM3)" the portNo group is "3", giving "COM3"; with no match
            // the group is empty and only "COM" is returned.
            return "COM" + Regex.Match(deviceName, pattern).Groups["portNo"].Value;
        }
    }
}
