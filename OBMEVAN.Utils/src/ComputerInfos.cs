/*
 * Reads two machine identifiers: the ProcessorId of the first processor through WMI, and the
 * physical address of the first non-loopback adapter. Each returns "unknow" when nothing is found,
 * and GetCpuID also returns it when the WMI query throws.
 */
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;

namespace OBMEVAN.Utils
{
    /// <summary>
    /// 本机信息：CPU编号和网卡地址，取不到时返回"unknow"
    /// </summary>
    public class ComputerInfos
    {
        public string GetCpuID()
        {
            try
            {
                using (ManagementClass mc = new ManagementClass("Win32_Processor"))
                {
                    foreach (ManagementObject mo in mc.GetInstances())
                    {
                        // Returns on the first instance. A null ProcessorId throws here, which
                        // falls through to "unknow".
                        return mo.Properties["ProcessorId"].Value.ToString();
                    }
                }
            }
            catch
            {
            }
            return "unknow";
        }

        public string GetMacAddress()
        {
            // Adapters with an empty address are skipped, and the first match follows the system's
            // enumeration order.
            NetworkInterface nic = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback && n.GetPhysicalAddress().GetAddressBytes().Length > 0);
            return nic == null ? "unknow" : nic.GetPhysicalAddress().ToString();
        }
    }
}
