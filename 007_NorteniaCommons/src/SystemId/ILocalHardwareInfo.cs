namespace Nortenia.Commons.SystemId
{
    /// <summary>
    /// An interface for accessing hardware serial numbers from the localhost.
    /// </summary>
    public interface ILocalHardwareInfo
    {
        /// <summary>
        /// The overload taking a drive letter asks for that volume's serial.
        /// </summary>
        string GetVolumeSerial();
        string GetVolumeSerial(string driveLetter);

        string GetMACAddress();

        string GetCPUId();
    }
}
