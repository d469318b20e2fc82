/*
 * Describes a computer by name, IP address, static-IP flag, subnet mask and MAC addresses,
 * serializable to XML with LoginMachine allowed as a subtype. HashProperties replaces the
 * identifying strings with hashed values in place. Equals decides identity with a tolerant rule:
 * names must match, the IP must match only when it is static, and more than half of this machine's
 * MAC addresses must appear in the other. ContainsMachine applies that rule across a
 * MachineCollection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataAccessLayer;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace BusinessLogicUnit.Entities.Administration
{
    [SourceDataTable("Machine", "DriveDataManager")]
    [XmlRoot("Machine")]
    [XmlInclude(typeof(LoginMachine))]
    public class Machine : XMLSerializerStream<Machine>
    {
        /// <summary>
        /// Defaults ID and ParentID to -1 and starts with an empty, non-null MAC list, which Equals
        /// and HashProperties rely on when iterating.
        /// </summary>
        public Machine()
            : this(-1, -1, string.Empty, string.Empty, false, string.Empty, new List<string>())
        {
        }

        public Machine(string name, string ip_Address, bool is_Static_IP_Address, 
            string sub_Net_Mask, List<string> mac_Addresses)
            : this(-1, -1, name, ip_Address, is_Static_IP_Address, sub_Net_Mask, mac_Addresses)
        {
        }

        public Machine(int parent_ID, string name, string ip_Address, bool is_Static_IP_Address, 
            string sub_Net_Mask, List<string> mac_Addresses)
            : this(-1, parent_ID, name, ip_Address, is_Static_IP_Address, sub_Net_Mask, mac_Addresses)
        {
        }

        public Machine(int id, int parent_ID, string name, string ip_Address, bool is_Static_IP_Address, 
            string sub_Net_Mask, List<string> mac_Addresses)
        {
            this.ID = id;
            this.ParentID = parent_ID;
            this.IPAddress = ip_Address;
            this.MACAddresses = mac_Addresses;
            this.Name = name;
            this.SubNetMask = sub_Net_Mask;
            this.IsStaticIPAddress = is_Static_IP_Address;

            return;
        }

        #region Newable Properties

        [XmlAttribute("IsStaticIPAddress")]
        [DBField("IsStaticeIPAddress")]
        public bool IsStaticIPAddress { set; get; }

        [DBField("IPAddress")]
        [XmlAttribute("IPAddress")]
        public string IPAddress { set; get; }

        [XmlArrayItem("MACAddresses", typeof(string))]
        public List<string> MACAddresses { set; get; }

        [XmlAttribute("SubNetMask")]
        [DBField("SubNetMask")]
        public string SubNetMask { set; get; }

        [DBField("Name")]
        [XmlAttribute("Name")]
        public string Name { set; get; }

        #endregion

        /// <summary>
        /// Runs at most once, guarded by IsHashed. Because Equals compares stored strings, two
        /// machines can only match when both are hashed or both are not.
        /// </summary>
        public void HashProperties()
        {
            if (!IsHashed)
            {
                // The original values are captured first, so Name is salted with the unhashed IP
                // and IPAddress with the unhashed name.
                string name = Name;
                string ip_Address = IPAddress;

                this.Name = Encryption.GetHashedValue(this.Name, ip_Address);
                this.IPAddress = Encryption.GetHashedValue(this.IPAddress, name);

                for (int cnt = 0; cnt < this.MACAddresses.Count; cnt++)
                {
                    // Name has already been reassigned at this point, so each MAC address is
                    // salted with the hashed name, not the original.
                    this.MACAddresses[cnt] =
                        Encryption.GetHashedValue(this.MACAddresses[cnt], this.Name);
                }

                IsHashed = true;
            }

            return;
        }

        /// <summary>
        /// Returns true on the first machine in the collection that Equals accepts, so it uses the
        /// tolerant MAC-based match rather than reference identity.
        /// </summary>
        public static bool ContainsMachine(Machine cursor_Machine, MachineCollection machine_Collection)
        {
            foreach (Machine machine in machine_Collection)
            {
                if (machine.Equals(cursor_Machine))
                    return true;
            }

            return false;
        }

        #region Methods Overrides

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return base.ToString();
        }

        public override bool Equals(object obj)
        {
            // obj must be a non-null Machine: any other type throws InvalidCastException, and null
            // throws on the next line.
            Machine compare_Machine = (Machine)obj;

            if (this.Name != compare_Machine.Name) // machine names must match
                return false;

            // A differing IP is tolerated for dynamically addressed machines. Only this instance's
            // IsStaticIPAddress flag is consulted.
            if (this.IPAddress != compare_Machine.IPAddress)
            {
                if (IsStaticIPAddress) // if the ip is static, but doesn't match then it's wrong computer
                    return false;
            }

            #region Look for matches between Mac Addresses

            double matchPower = 0;

            // Counts how many of this machine's MAC addresses appear in the other's list, counting
            // each source address at most once.
            foreach (string sourceMacAddress in this.MACAddresses) // get this collecton of mac addresses
            {
                foreach (string cursorMacAddress in compare_Machine.MACAddresses) // get this collecton of mac addresses
                {
                    if (sourceMacAddress == cursorMacAddress)
                    {
                        matchPower++;

                        break; // break from comparing cursor to source MacAddress
                    }
                }
            }

            // The ratio is relative to this machine's count, so the test is not symmetric. With 3
            // addresses and 2 found, 2/3 ≈ 0.67 passes; with 2 and 1 found, 0.5 fails. An empty
            // list gives 0/0 = NaN, the test below is false, and the method returns true.
            double macAddressMatchPowerPercentage = matchPower / Convert.ToDouble(this.MACAddresses.Count);

            if (macAddressMatchPowerPercentage <= 0.5)
                return false;

            #endregion

            return true;
        }

        #endregion
    }
}
