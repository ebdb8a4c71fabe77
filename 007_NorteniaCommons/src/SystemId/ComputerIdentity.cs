/*
 * Builds a fingerprint of a computer from four values, namely CPU id, system volume serial, MAC
 * address and host name, each stored after ToBase64, and compares fingerprints by weighted
 * agreement. The local identity is built by the static constructor and rebuilt by Reset; every
 * hardware lookup goes through LocalHardwareInfo inside SafeRetrieve, so a failing or blank lookup
 * yields "?" instead of an exception. ToString emits "[C|cpu|volume|mac|host]", and FromString
 * parses that form, or its Base64 encoding, back into an instance. LocalHardwareInfo forwards each
 * query to a replaceable ILocalHardwareInfo.
 */
using System;
using Nortenia.Commons.Lang;
using Nortenia.Commons.Util;

namespace Nortenia.Commons.SystemId
{
    public class ComputerIdentity : IDeviceIdentity
    {
        private const string IdType = "C";
        private const string MissingValuePlaceholder = "?";
        private readonly string m_primaryCpuId;
        private readonly string m_primaryVolumeSerial;
        private readonly string m_hostname;
        private readonly string m_macAddress;
        /// <summary>
        /// Weights are CPU 2 and the other three 1 each, 5 in total; a threshold of 3 passes with
        /// CPU plus any one other value, or with all three others but a different CPU.
        /// </summary>
        private const int RequiredMatchStength = 3;
        private static IDeviceIdentity s_localComputerIdentity;

        private static readonly LogHelper Logger = new LogHelper("Nortenia.Commons.SystemId.ComputerIdentity");

        static ComputerIdentity()
        {
            Reset();
        }

        public static IDeviceIdentity Local
        {
            get { return s_localComputerIdentity; }
        }

        /// <summary>
        /// Queries the hardware again; replacing LocalHardwareInfo.Instance has no effect on Local
        /// until this runs.
        /// </summary>
        public static void Reset()
        {
            s_localComputerIdentity = new ComputerIdentity();
        }

        public static ComputerIdentity FromString(string value)
        {
            // Empty or whitespace-only text also raises ArgumentNullException, not only null.
            if (string.IsNullOrWhiteSpace(value)) throw new ArgumentNullException("value");

            // Text that does not begin with "[" is treated as Base64 and decoded first.
            if (!value.StartsWith("["))
            {
                value = StringUtility.FromBase64(value);
            }

            // Brackets and bars are all separators and empty entries are dropped, so "[C|a|b|c|d]"
            // gives C, a, b, c, d, while an empty field shrinks the count and fails the check
            // below.
            string[] parts = value.Split(new[] { '[', '|', ']' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length != 5) throw new ArgumentException("Value should have 5 parts, separated by bars, enclosed in square brackets", "value");
            if (parts[0] != IdType) throw new ArgumentException("Value is not a ComputerIdentity.", "value");

            // Parts 1 to 4 follow ToString's order of CPU, volume, MAC, host, which is also the
            // internal constructor's parameter order.
            return new ComputerIdentity(parts[1], parts[2], parts[3], parts[4]);
        }

        public string PrimaryCpuId
        {
            get { return m_primaryCpuId; }
        }

        public string PrimaryVolumeSerial
        {
            get { return m_primaryVolumeSerial; }
        }

        public string Hostname
        {
            get { return m_hostname; }
        }

        public string MacAddress
        {
            get { return m_macAddress; }
        }

        public override string ToString()
        {
            // MAC comes before hostname here, matching the constructor parameters rather than the
            // field declaration order.
            return string.Format("[{0}|{1}|{2}|{3}|{4}]", IdType, m_primaryCpuId, m_primaryVolumeSerial, m_macAddress, m_hostname);
        }

        /// <summary>
        /// Constructs a instance for the current machine.
        /// </summary>
        private ComputerIdentity()
        {
            // The volume serial is always read from drive C.
            m_primaryCpuId = SafeRetrieve(() => LocalHardwareInfo.GetCPUId().ToBase64(), "CPUid", MissingValuePlaceholder);
            m_primaryVolumeSerial = SafeRetrieve(() => LocalHardwareInfo.GetVolumeSerial("C").ToBase64(), "volume serial", MissingValuePlaceholder);
            m_macAddress = SafeRetrieve(() => LocalHardwareInfo.GetMACAddress().ToBase64(), "MAC address", MissingValuePlaceholder);
            m_hostname = SafeRetrieve(() => Environment.MachineName.ToBase64(), "hostname", MissingValuePlaceholder);
        }


        internal ComputerIdentity(string primaryCpuId,
                                  string primaryVolumeSerial,
                                  string macAddress,
                                  string hostname)
        {
            m_primaryCpuId = primaryCpuId;
            m_primaryVolumeSerial = primaryVolumeSerial;
            m_macAddress = macAddress;
            m_hostname = hostname;   
        }

        /// <summary>
        /// The placeholder argument is returned only when retrieval throws; a null or whitespace
        /// result is replaced by MissingValuePlaceholder, and every call here passes that same "?".
        /// </summary>
        private static string SafeRetrieve(Func<string> retrieve, string dataItemName, string placeholder)
        {
            try
            {
                var retrieved = retrieve();
                return string.IsNullOrWhiteSpace(retrieved) ? MissingValuePlaceholder : retrieved;
            }
            catch (Exception e)
            {
                Logger.LogErrorFormat(e, "Error retrieving {0}.  Using '{1}' instead.", dataItemName, placeholder);
                return placeholder;
            }
        }

        public bool Matches(IDeviceIdentity other)
        {
            return Matches(other, RequiredMatchStength);
        }

        public bool Matches(IDeviceIdentity other, int requiredMatchStrength)
        {
            return CalculateMatchStrength(other) >= requiredMatchStrength;
        }

        /// <summary>
        /// Example: same host and MAC with different CPU and volume scores 2 and fails the default
        /// of 3, while same CPU and volume alone scores 3 and passes. An identity of another type
        /// scores 0, and "?" on both sides counts as a match.
        /// </summary>
        public int CalculateMatchStrength(IDeviceIdentity deviceIdentity)
        {
            ComputerIdentity other = deviceIdentity as ComputerIdentity;
            if (other == null) return 0;

            int matchStrength = 0;
            // The static object.Equals treats two nulls as equal and one null as unequal without
            // throwing.
            if (Equals(other.m_hostname, m_hostname)) matchStrength += 1;
            if (Equals(other.m_macAddress, m_macAddress)) matchStrength += 1;
            if (Equals(other.m_primaryCpuId, m_primaryCpuId)) matchStrength += 2;
            if (Equals(other.m_primaryVolumeSerial, m_primaryVolumeSerial)) matchStrength += 1;

            return matchStrength;
        }

    }

    /// <summary>
    /// Provides hardware information of the local machine.
    /// </summary>
    public static class LocalHardwareInfo
    {
        /// <summary>
        /// Gets/sets the instance used by this library.
        /// </summary>
        public static ILocalHardwareInfo Instance { get; set; }

        static LocalHardwareInfo()
        {
            Instance = new LocalHardwareInfoImpl();
        }

        /// <summary>
        /// Only swaps the provider; ComputerIdentity.Local keeps its old values until
        /// ComputerIdentity.Reset is called.
        /// </summary>
        public static void Reset()
        {
            Instance = new LocalHardwareInfoImpl();
        }

        /// <summary>
        /// The volume serial number of the drive holding the local OS.
        /// </summary>
        public static string GetVolumeSerial()
        {
            return Instance.GetVolumeSerial();
        }

        /// <summary>
        /// Retrieve the hex value for the volume serial number.
        /// </summary>
        /// <param name="driveLetter">The drive letter of the volume.</param>
        /// <returns></returns>
        public static string GetVolumeSerial(string driveLetter)
        {
            return Instance.GetVolumeSerial(driveLetter);
        }

        /// <summary>
        /// The MAC address of the local machine.
        /// </summary>
        public static string GetMACAddress()
        {
            return Instance.GetMACAddress();
        }

        public static string GetCPUId()
        {
            return Instance.GetCPUId();
        }
    }
}
