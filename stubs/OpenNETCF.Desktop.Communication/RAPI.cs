// Stand-in for OpenNETCF.Desktop.Communication (ActiveSync / RAPI to a Windows CE terminal). A
// device: no Windows CE terminal is ever present here, so every device call fails as it does
// without one.
using System;

namespace OpenNETCF.Desktop.Communication
{
    public delegate void ActiveHandler();
    public delegate void DisconnectHandler();

    public class ActiveSync
    {
        public bool ConnectAsGuestOnly { get; set; }
#pragma warning disable 67
        public event ActiveHandler Active;
        public event DisconnectHandler Disconnect;
#pragma warning restore 67
    }

    public class RAPI : IDisposable
    {
        public ActiveSync ActiveSync { get; } = new ActiveSync();
        /// <summary>
        /// In this stub DevicePresent is fixed at false, unlike OpenNETCF, which reports whether a
        /// device is connected through ActiveSync.
        /// </summary>
        public bool DevicePresent => false;

        internal static Exception NoDevice() => new InvalidOperationException("Brak połączenia z urządzeniem Windows CE (ActiveSync).");

        public void Connect(bool waitForInit, int timeoutSeconds) { throw NoDevice(); }
        public void Disconnect() { }
        public bool DeviceFileExists(string remoteFileName) { throw NoDevice(); }
        public void CreateProcess(string applicationName, string commandLine) { throw NoDevice(); }
        public void CopyFileFromDevice(string localFile, string remoteFile) { throw NoDevice(); }
        public void CopyFileToDevice(string localFile, string remoteFile, bool overwrite) { throw NoDevice(); }
        public void Dispose() { }
    }

    public class CERegistry
    {
        public static CERegistryKey LocalMachine { get; } = new CERegistryKey();
    }

    public class CERegistryKey
    {
        public CERegistryKey OpenSubKey(string name) { throw RAPI.NoDevice(); }
        public object GetValue(string name) { throw RAPI.NoDevice(); }
    }
}
