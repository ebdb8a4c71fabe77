/*
 * Reads the running operating system once, when the class is first used, and maps it onto a coarse
 * OSEnum value. The c_osRaw initializer runs GetOS, which stores both the raw info and the decoded
 * enum. c_osCoarse has no initializer of its own, so the value GetOS wrote is kept. RawOSInfo and
 * OS only return these stored values.
 */
using System;

namespace Nortenia.Commons.Util
{
    public static class OSVersion
    {
        private static OperatingSystem c_osRaw = GetOS();
        private static OSEnum c_osCoarse;

        public enum OSEnum
        {
            Win16,
            Win95,
            Win98,
            WinME,
            WinNT,
            Win2K,
            WinXP,
            WinVista,
            WinCE,
            Unix,
            Unrecognized
        }

        public static OperatingSystem RawOSInfo
        {
            get { return c_osRaw; }
        }

        public static OSEnum OS
        {
            get { return c_osCoarse; }
        }

        private static OperatingSystem GetOS()
        {
            lock ( typeof (OSVersion) ) {
                if ( c_osRaw == null ) {
                    c_osRaw = Environment.OSVersion;
                    c_osCoarse = DecodeCoarseOS( c_osRaw );
                }
            }
            return c_osRaw;
        }

        private static OSEnum DecodeCoarseOS( OperatingSystem raw )
        {
            var platform = raw.Platform;
            var majorNumber = raw.Version.Major;
            var minorNumber = raw.Version.Minor;

            if ( platform == PlatformID.Unix ) {
                return OSEnum.Unix;
            }
            else if ( platform == PlatformID.Win32NT ) {
                // Any NT major version other than 5 or 6 falls through to Unrecognized; for
                // example 6.1 gives WinVista and 5.1 gives WinXP.
                if ( majorNumber == 6 ) {
                    return OSEnum.WinVista;
                }
                else if ( majorNumber == 5 ) {
                    if ( minorNumber == 0 ) {
                        return OSEnum.Win2K;
                    }
                    else if ( minorNumber > 0 ) {
                        return OSEnum.WinXP;
                    }
                }
            }
            else if ( platform == PlatformID.Win32S ) {
                return OSEnum.Win16;
            }
            else if ( platform == PlatformID.Win32Windows ) {
                // The minor number selects the 9x release: 4.0 gives Win95, 4.10 gives Win98, and
                // 4.90 or above gives WinME.
                if ( majorNumber >= 4 ) {
                    if ( minorNumber == 0 ) {
                        return OSEnum.Win95;
                    }
                    else if ( minorNumber > 0 && minorNumber < 90 ) {
                        return OSEnum.Win98;
                    }
                    else if ( minorNumber > 0 && minorNumber >= 90 ) {
                        return OSEnum.WinME;
                    }
                }
            }
            else if ( platform == PlatformID.WinCE ) {
                return OSEnum.WinCE;
            }
            // Also reached for unmatched versions within a recognized platform, such as Win32NT
            // 10.0.
            return OSEnum.Unrecognized;
        }
    }
}
