/*
 * Stand-in for the maker's MCommon library (not served by any registry): the main model's
 * internet-availability event, the callback event arguments, the persistent error list, which
 * keeps the newest entries of its file, and the network adapter admin helper,
 * which runs the Windows commands that enable an adapter, switch it to DHCP or open its TCP/IP
 * settings.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;

namespace MCommon
{
    public class MISCBCustomEventArgs<T> : EventArgs
    {
        public MISCBCustomEventArgs(T data)
        {
            Data = data;
        }

        public T Data { get; private set; }
    }

    public class ModelMain
    {
        public event EventHandler<MISCBCustomEventArgs<bool?>> INetAvailableStateChanged;
    }

    public class ErrorInformation<T>
    {
        public ErrorInformation(DateTime time, T error, string message)
        {
            Time = time;
            Error = error;
            Message = message;
        }

        public DateTime Time { get; private set; }
        public T Error { get; private set; }
        public string Message { get; private set; }

        public override string ToString()
        {
            return Time.ToString("s") + "\t" + Error + "\t" + Message;
        }
    }

    public class PersistentErrorList<T>
    {
        private readonly int _maxCount;
        private readonly string _path;
        private static readonly object FileLock = new object();

        public PersistentErrorList(int maxCount, string path, string directory = null)
        {
            _maxCount = maxCount;
            _path = path;
            Directory.CreateDirectory(directory ?? Path.GetDirectoryName(Path.GetFullPath(path)));
        }

        /// <summary>
        /// Appends the entry, a line, to what the file already holds (from any list on the same
        /// file, or an earlier run) and keeps the newest maxCount lines, dropping the oldest first.
        /// </summary>
        public void Add(ErrorInformation<T> entry)
        {
            lock (FileLock)
            {
                List<string> lines = File.Exists(_path) ? File.ReadAllLines(_path).ToList() : new List<string>();
                lines.Add(entry.ToString());
                File.WriteAllLines(_path, lines.Skip(Math.Max(0, lines.Count - _maxCount)));
            }
        }
    }
}

namespace MCommon.NMNetwAdaptAdminHelper
{
    public enum NMNetwAdaptAdmin_ReturnValues
    {
        nmnad_ok,
        nmnad_adapternotfound,
        nmnad_failed
    }

    public static class NMNetwAdaptAdminHelper
    {
        public static NMNetwAdaptAdmin_ReturnValues EnableNWAdapter(bool enable, string adapterGuid)
        {
            return RunNetsh(adapterGuid, name => "interface set interface name=\"" + name + "\" admin=" + (enable ? "enabled" : "disabled"));
        }

        public static NMNetwAdaptAdmin_ReturnValues EnableNWAdapterDHCP(bool enable, string deviceID)
        {
            return RunNetsh(deviceID, name => enable
                ? "interface ip set address name=\"" + name + "\" source=dhcp"
                : "interface ip show address name=\"" + name + "\"");
        }

        /// <summary>Opens the network connections dialog, in which the adapter's TCP/IP settings are.</summary>
        public static void OpenTCPIPPropertiesDialog(string adapterGuid, string parentHandle)
        {
            Process.Start(new ProcessStartInfo("control.exe", "ncpa.cpl") { UseShellExecute = true });
        }

        private static NMNetwAdaptAdmin_ReturnValues RunNetsh(string adapterId, Func<string, string> arguments)
        {
            NetworkInterface adapter = NetworkInterface.GetAllNetworkInterfaces()
                .FirstOrDefault(n => string.Equals(n.Id.Trim('{', '}'), (adapterId ?? string.Empty).Trim('{', '}'), StringComparison.OrdinalIgnoreCase));
            if (adapter == null)
            {
                return NMNetwAdaptAdmin_ReturnValues.nmnad_adapternotfound;
            }
            using (Process netsh = Process.Start(new ProcessStartInfo("netsh", arguments(adapter.Name)) { UseShellExecute = false, CreateNoWindow = true }))
            {
                netsh.WaitForExit();
                return netsh.ExitCode == 0 ? NMNetwAdaptAdmin_ReturnValues.nmnad_ok : NMNetwAdaptAdmin_ReturnValues.nmnad_failed;
            }
        }
    }
}
