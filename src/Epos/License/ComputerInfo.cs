using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;

namespace LicenseApp.License
{
    /// <summary>
    /// The machine fingerprint the settings store keeps as ComputerID: a hash of the machine name,
    /// its processor count, the hardware addresses of its network cards and the shop's company
    /// name, shown as five groups of four hex digits. It identifies the till; it is no licence key.
    /// </summary>
    public static class ComputerInfo
    {
        public static string GetComputerId(string companyName)
        {
            StringBuilder _Machine = new StringBuilder();
            _Machine.Append(Environment.MachineName).Append('|').Append(Environment.ProcessorCount);
            foreach (string mac in NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(n => n.GetPhysicalAddress().ToString())
                .Where(a => a.Length > 0)
                .OrderBy(a => a))
            {
                _Machine.Append('|').Append(mac);
            }
            _Machine.Append('|').Append(companyName);

            byte[] hash;
            using (SHA256 sha = SHA256.Create())
            {
                hash = sha.ComputeHash(Encoding.UTF8.GetBytes(_Machine.ToString()));
            }
            string hex = BitConverter.ToString(hash, 0, 10).Replace("-", "");
            return string.Join("-", Enumerable.Range(0, 5).Select(i => hex.Substring(i * 4, 4)));
        }
    }
}
