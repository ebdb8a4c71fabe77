/*
 * Reports connectivity in two stages. It checks the cheap Windows Forms network flag first. Only
 * if that flag is set does it run a WMI query over all adapters, which succeeds as soon as one
 * adapter's NetConnectionStatus equals 2. Adapters with no status value are skipped.
 */
using System;
using System.Management;
using System.Windows.Forms;

namespace Nortenia.Commons.Net
{
	public static class NetworkUtility
	{
		public static bool IsNetworkConnected()
		{
			bool ret = SystemInformation.Network;

			if (ret)
			{
				ret = false;
				using (ManagementObjectSearcher mos = new ManagementObjectSearcher("SELECT NetConnectionStatus FROM Win32_NetworkAdapter"))
				{
					foreach (ManagementObject moNetAdap in mos.Get())
					{
						if (moNetAdap["NetConnectionStatus"] != null)
						{
							if (Convert.ToInt32(moNetAdap["NetConnectionStatus"]).Equals(2))
							{
								ret = true;
								break;
							}
						}
					}
				}
			}

			return ret;
		}
	}
}
