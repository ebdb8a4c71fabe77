/*
 * Reads hardware identifiers of the local Windows machine through WMI queries from
 * System.Management. It returns the volume serial of a drive letter, C when none is given, the MAC
 * address of the first IP-enabled adapter with colons turned into dots, and the ProcessorId of the
 * first processor listed; with no qualifying adapter or processor the result is an empty string.
 */
using System;
using System.Management;

namespace Nortenia.Commons.SystemId
{
    internal class LocalHardwareInfoImpl : ILocalHardwareInfo
    {
        public string GetVolumeSerial()
        {
            return GetVolumeSerial("C");
        }

        public string GetVolumeSerial(string driveLetter)
        {
            if (string.IsNullOrEmpty(driveLetter))
            {
                driveLetter = "C";
            }
            // A single letter keeps the WMI key below in the form deviceid="X:"; input such as
            // "CD" or "1" throws.
            if (driveLetter.Length != 1 || !char.IsLetter(driveLetter[0]))
            {
                throw new ArgumentException("Drive letter must be a single letter.", "driveLetter");
            }
            var disk = new ManagementObject(String.Format("win32_logicaldisk.deviceid=\"{0}:\"", driveLetter));
            disk.Get();
            return disk["VolumeSerialNumber"].ToString();
        }

        public string GetMACAddress()
        {
            ManagementClass objMC = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection objMOC = objMC.GetInstances();
            string MACAddress = String.Empty;
            foreach (ManagementObject objMO in objMOC)
            {
                if (MACAddress == String.Empty)
                {
                    if ((bool)objMO["IPEnabled"])
                        MACAddress = objMO["MacAddress"].ToString();
                }

                // Each adapter object is disposed after inspection, including those enumerated
                // after the first match.
                objMO.Dispose();
            }
            // Example: "AA:BB:CC" becomes "AA.BB.CC"; an empty result stays empty.
            MACAddress = MACAddress.Replace(":", ".");
            return MACAddress;
        }

        public string GetCPUId()
        {
            String cpuId = String.Empty;
            var objMC = new ManagementClass("Win32_Processor");
            var objMOC = objMC.GetInstances();
            foreach (ManagementObject objMO in objMOC)
            {
                // Only the first processor enumerated sets the id; later ones are skipped.
                if (cpuId == String.Empty)
                {
                    cpuId = objMO.Properties["ProcessorId"].Value.ToString();
                }
            }
            return cpuId;
        }
    }
}
