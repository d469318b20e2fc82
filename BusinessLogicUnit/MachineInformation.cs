/*
 * Gathers the local machine's name, first DNS address and adapter MAC addresses, and bundles them
 * into a Machine. GetCurrentMachine calls the other helpers to do this. MAC lookups query WMI's
 * Win32_NetworkAdapterConfiguration class through System.Management, which ties them to Windows.
 * The address comes from resolving a host name through DNS.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Management;
using BusinessLogicUnit.Entities.Administration;

namespace BusinessLogicUnit
{
    public static class MachineInformation
    {
        public static Machine GetCurrentMachine()
        {
            // An empty array makes GetIPAddress resolve the local host name.
            string[] args = new string[0];

            // A DNS failure inside GetIPAddress is not caught, so it propagates out of this
            // method.
            Machine machineIdentifier = new Machine(GetMachineName(), GetIPAddress(args), false, "",
                GetMACAddress());
            return machineIdentifier;
        }

        /// <summary>
        /// Gets the machine name of the current machine.
        /// </summary>
        /// <returns>A string value of the machine name as reported by the .NET class libraries.</returns>
        public static string GetMachineName()
        {
            return System.Environment.MachineName;
        }

        public static List<String> GetMACAddress()
        {
            ManagementObjectSearcher searcher = null;
            ManagementObjectCollection col = null;

            List<String> MACAddresses = new List<string>();

            try
            {
                // Each row returned is one adapter configuration; adapters with no MAC are skipped
                // below.
                searcher =
                    new ManagementObjectSearcher("Select * from Win32_NetworkAdapterConfiguration");
                try
                {
                    col = searcher.Get();
                }
                catch (Exception)
                {
                }

                // If Get threw, col is still null and this loop throws, so the outer catch logs to
                // the console; the list returned may be empty but is never null.
                foreach (ManagementObject mo in col)
                {
                    if (mo["MacAddress"] != null)
                        MACAddresses.Add(mo["MacAddress"].ToString());
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Source);
                Console.WriteLine(ex.Message);
            }

            return MACAddresses;
        }

        /// <summary>
        /// Returns only the MAC of the last adapter that has one, or an empty string; unlike
        /// GetMACAddress, it does not catch WMI errors.
        /// </summary>
        public static String GetMACAddressTest()
        {
            ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection moc = mc.GetInstances();
            string MacAddress = "";
            foreach (ManagementObject mo in moc)
            {
                if (mo["MacAddress"] != null)
                    MacAddress = mo["MacAddress"].ToString();
            }
            return MacAddress;
        }

        public static String GetIPAddress(string[] args)
        {
            string strHostName = "";
            if (args.Length == 0)
            {
                // Getting Ip address of local machine...
                // First get the host name of local machine.
                strHostName = System.Net.Dns.GetHostName();
            }
            else
            {
                // Otherwise, we assume they provide the host name as args[0].
                strHostName = args[0];
            }


            // Then using host name, get the IP address list..
            IPHostEntry ipEntry = System.Net.Dns.GetHostEntry(strHostName);
            // The first address is whichever DNS lists first, so it may be IPv4 or IPv6.
            IPAddress[] addr = ipEntry.AddressList;

            // A host that resolves with no addresses yields an empty string; a failed lookup has
            // already thrown from GetHostEntry.
            if (addr.Length > 0)
            {
                return addr[0].ToString();
            }
            else return "";
        }
    }
}
