/*
 * Holds a showroom's postal address and coordinates as plain text properties with no logic.
 */
using System;

namespace Obsalin
{
    public class OlxShowroomAddress
    {
        public String Pincode { get; set; }
        public String addressLine1 { get; set; }
        public String addressLine2 { get; set; }
        public String locality { get; set; }
        public String city { get; set; }
        public String state { get; set; }
        /// <summary>
        /// Coordinates are strings; numeric use needs parsing.
        /// </summary>
        public String latitude { get; set; }
        public String longitude { get; set; }
    }
}
