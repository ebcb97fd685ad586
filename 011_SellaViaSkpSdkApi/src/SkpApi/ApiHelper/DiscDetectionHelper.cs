/*
 * Counts attached disk devices that match a name, using one of two methods. The first is a WMI
 * Win32_DiskDrive query on an exact Model match; the second scans DiskDeviceClass devices for a
 * FriendlyName that contains the name. Both methods return 0 and fill error when anything fails.
 */
using SellaVia.Common.Util;
using SellaVia.Common.Util.Helpers;
using SellaVia.Common.Util.UsbEject;
using SellaVia.SkpSdkApi.SkpApi.SkpMode;
using System;
using System.Management;
using System.Collections.Generic;

namespace SellaVia.SkpSdkApi.SkpApi.ApiHelper
{
    public class DiscDetectionHelper
    {
        /// <summary>
        /// The count is the number of WMI rows whose Model equals usbName exactly. A
        /// ManagementException adds its ErrorCode to error, while any other exception gives only
        /// its message. Either way 0 is returned, so a failure looks the same as finding no device.
        /// </summary>
        public static int LoadNisecByManagement(ref string error, string usbName)
        {
            int count = 0;
            try
            {
                count = 0;

                // usbName is escaped before it goes inside the quoted WQL literal, so a quote or
                // backslash in it stays part of the compared value.
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select * From Win32_DiskDrive where Model ='" + EscapeWql(usbName) + "' "))
                {
                    using (ManagementObjectCollection moc = searcher.Get())
                    {
                        foreach (ManagementObject item in moc)
                        {
                            count++;
                            item.Dispose();
                        }
                    }
                }


                return count;
            }
            catch (ManagementException e)
            {
                error = e.Message + "," + e.ErrorCode;
                return 0;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                return 0;
            }
        }

        private static string EscapeWql(string value)
        {
            if (value == null)
            {
                return null;
            }
            // Backslashes are doubled first and quotes escaped second, so the backslash added for
            // a quote is not doubled again. A null value passes through as null.
            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }


        /// <summary>
        /// 通过驱动加载USBKEY
        /// </summary>
        public static int LoadNisecByEnjecCount(ref string error, string usbName)
        {
            // Counts devices whose FriendlyName contains usbName anywhere. An empty usbName
            // therefore matches every named device, and a null one fails on the first named
            // device, giving 0.
            int count = 0;
            try
            {
                using (DeviceClass devices = new DiskDeviceClass())
                {
                    List<Device> lst = devices.Devices;
                    foreach (Device item in lst)
                    {
                        try
                        {
                            if (!(string.IsNullOrEmpty(item.FriendlyName)))
                            {
                                if (item.FriendlyName.IndexOf(usbName) >= 0)
                                {
                                    count++;
                                }
                            }
                        }
                        catch (Exception itemEx)
                        {
                            // A single failing device ends the whole scan with 0, not just that
                            // one device.
                            error = itemEx.Message;
                            return 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                error = ex.Message;
                return 0;
            }
            return count;
        }
    }
}
