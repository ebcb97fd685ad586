/*
 * Lists the present devices of one SetupAPI device interface class along with their friendly
 * names. The constructor opens a device information set for the class GUID. Devices walks that set
 * on first access and caches the list, and Dispose releases the set, so Devices must be read
 * before disposal. DiskDeviceClass supplies the disk interface GUID.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace SellaVia.Common.Util.UsbEject
{
    /// <summary>
    /// The present devices of a device interface class (SetupAPI).
    /// </summary>
    public class DeviceClass : IDisposable
    {
        /// <summary>
        /// DIGCF_PRESENT limits the set to connected devices, DIGCF_DEVICEINTERFACE treats the GUID
        /// as an interface class, and SPDRP_FRIENDLYNAME selects the friendly-name property.
        /// </summary>
        private const int DIGCF_PRESENT = 0x02, DIGCF_DEVICEINTERFACE = 0x10, SPDRP_FRIENDLYNAME = 0x0C;

        [StructLayout(LayoutKind.Sequential)]
        private struct SP_DEVINFO_DATA
        {
            public int cbSize;
            public Guid classGuid;
            public int devInst;
            public IntPtr reserved;
        }

        [DllImport("setupapi.dll", SetLastError = true)]
        private static extern IntPtr SetupDiGetClassDevs(ref Guid classGuid, IntPtr enumerator, IntPtr hwndParent, int flags);

        [DllImport("setupapi.dll", SetLastError = true)]
        private static extern bool SetupDiEnumDeviceInfo(IntPtr deviceInfoSet, int memberIndex, ref SP_DEVINFO_DATA deviceInfoData);

        [DllImport("setupapi.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool SetupDiGetDeviceRegistryProperty(IntPtr deviceInfoSet, ref SP_DEVINFO_DATA deviceInfoData, int property,
            out int propertyRegDataType, byte[] propertyBuffer, int propertyBufferSize, out int requiredSize);

        [DllImport("setupapi.dll", SetLastError = true)]
        private static extern bool SetupDiDestroyDeviceInfoList(IntPtr deviceInfoSet);

        private IntPtr _deviceInfoSet;
        private List<Device> _devices;

        protected DeviceClass(Guid classGuid)
        {
            _deviceInfoSet = SetupDiGetClassDevs(ref classGuid, IntPtr.Zero, IntPtr.Zero, DIGCF_PRESENT | DIGCF_DEVICEINTERFACE);
            // SetupDiGetClassDevs signals failure with INVALID_HANDLE_VALUE (-1), not zero;
            // SetLastError keeps the error code for Win32Exception.
            if (_deviceInfoSet == new IntPtr(-1)) throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
        }

        public List<Device> Devices
        {
            get
            {
                if (_devices != null) return _devices;
                _devices = new List<Device>();
                SP_DEVINFO_DATA data = new SP_DEVINFO_DATA();
                // SetupAPI rejects the structure unless cbSize holds its marshaled size.
                data.cbSize = Marshal.SizeOf(data);
                // Enumeration ends at the first index for which SetupDiEnumDeviceInfo fails, which
                // happens past the last device; the same structure is reused for each index.
                for (int i = 0; SetupDiEnumDeviceInfo(_deviceInfoSet, i, ref data); i++)
                    _devices.Add(new Device(GetProperty(ref data, SPDRP_FRIENDLYNAME)));
                return _devices;
            }
        }

        private string GetProperty(ref SP_DEVINFO_DATA data, int property)
        {
            byte[] buffer = new byte[1024];
            int type, size;
            // Null when the call fails, for example when the device lacks the property or the
            // value needs more than 1024 bytes.
            if (!SetupDiGetDeviceRegistryProperty(_deviceInfoSet, ref data, property, out type, buffer, buffer.Length, out size)) return null;
            // size counts the UTF-16 terminator, so "Disk" reports 10 bytes and 8 are decoded;
            // Math.Max keeps a size of 0 from going negative.
            return Encoding.Unicode.GetString(buffer, 0, Math.Max(0, size - 2)).TrimEnd('\0');
        }

        public void Dispose()
        {
            if (_deviceInfoSet != IntPtr.Zero)
            {
                SetupDiDestroyDeviceInfoList(_deviceInfoSet);
                // Zeroing the handle makes a second Dispose do nothing.
                _deviceInfoSet = IntPtr.Zero;
            }
        }
    }

    /// <summary>
    /// The present disk drives.
    /// </summary>
    public class DiskDeviceClass : DeviceClass
    {
        public DiskDeviceClass() : base(new Guid("53f56307-b6bf-11d0-94f2-00a0c91efb8b"))
        {
        }
    }

    public class Device
    {
        public Device(string friendlyName)
        {
            FriendlyName = friendlyName;
        }

        public string FriendlyName { get; private set; }
    }
}
