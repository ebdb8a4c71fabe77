namespace Nortenia.Commons.SystemId
{
    /// <summary>
    /// The IDeviceIdentity describes a physical Device on the network.
    /// </summary>
    public interface IDeviceIdentity
    {
        /// <summary>
        /// The overload with a percentage sets how strong a match must be for Matches to return
        /// true.
        /// </summary>
        bool Matches(IDeviceIdentity other);
        bool Matches(IDeviceIdentity other, int requiredMatchStrengthPct);
        /// <summary>
        /// The returned strength is compared against the percentage passed to Matches.
        /// </summary>
        int CalculateMatchStrength(IDeviceIdentity other);
				string ToString();
    }
}
