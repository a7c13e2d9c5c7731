namespace DraviTroWriteParameters.Structures
{
    using System.Net;

    /// <summary>
    /// A DraviTro controller found by a scan.
    /// </summary>
    public class DravitroDevice
    {
        /// <summary>
        /// Gets or sets the NAD, as the scan's item text.
        /// </summary>
        /// <value>
        /// The NAD.
        /// </value>
        public string DravitroNAD { get; set; }

        /// <summary>
        /// Gets or sets the address of the network adapter the controller was found through.
        /// </summary>
        /// <value>
        /// The adapter address.
        /// </value>
        public IPAddress DravitroIP { get; set; }
    }
}
