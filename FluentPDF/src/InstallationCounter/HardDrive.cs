/*
 * Reads the serial number of the physical disk that holds the application's base directory, using
 * WMI. It goes from the drive letter to that drive's partitions, and from a partition to its disk
 * drives, and returns the SerialNumber of the first disk it finds. A WMI failure or an empty
 * result gives "<unknown>".
 */
using System.IO;
using System.Management;

namespace FluentPDF.InstallationCounter
{
    public static class HardDrive
    {
        public static string GetModelFromDrive()
        {
            // For a base directory such as "C:\app\", GetPathRoot gives "C:\", and the first two
            // characters "C:" match the form Win32_LogicalDisk.DeviceID uses.
            var drive = Path.GetPathRoot(System.AppDomain.CurrentDomain.BaseDirectory).Substring(0, 2);

            if (drive.Length != 2)
            {
                return "";
            }

            try
            {
                var query = $"ASSOCIATORS OF {{Win32_LogicalDisk.DeviceID='{EscapeWqlValue(drive)}'}} WHERE ResultClass=Win32_DiskPartition";

                using (var partitionSearcher = new ManagementObjectSearcher(query))
                {
                    foreach (var partition in partitionSearcher.Get())
                    {
                        var partitionDeviceId = partition["DeviceID"]?.ToString();
                        var diskQuery = $"ASSOCIATORS OF {{Win32_DiskPartition.DeviceID='{EscapeWqlValue(partitionDeviceId)}'}} WHERE ResultClass=Win32_DiskDrive";

                        using (var drivesSearcher = new ManagementObjectSearcher(diskQuery))
                        {
                            foreach (var disk in drivesSearcher.Get())
                            {
                                // Returns on the first disk found, so later partitions and disks
                                // are never queried.
                                return (string) disk["SerialNumber"];
                            }
                        }
                    }
                }
            }
            catch
            {
                return "<unknown>";
            }

            return "<unknown>";
        }

        private static string EscapeWqlValue(string value)
        {
            // Backslashes are doubled and single quotes are escaped so the value stays inside the
            // single-quoted literal of the query; null passes through as null.
            return value?.Replace("\\", "\\\\").Replace("'", "\\'");
        }
    }
}
