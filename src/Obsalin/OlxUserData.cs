/*
 * Stores one user's profile, nesting image entries and a showroom address; it checks no values.
 */
using System;

namespace Obsalin
{
    public class OlxUserData
    {
        public String about { get; set; }
        public Boolean anonymous { get; set; }
        public Boolean has_phone { get; set; }
        public Int32 id { get; set; }
        /// <summary>
        /// Null until assigned, so readers must check before indexing.
        /// </summary>
        public OlxUserImages[] images { get; set; }
        public Boolean is_banned { get; set; }
        public Boolean is_business { get; set; }
        public Boolean is_phone_visible { get; set; }
        public String lang { get; set; }
        /// <summary>
        /// Typed as Object, so any value fits and readers must test its type.
        /// </summary>
        public Object locations { get; set; }
        public String name { get; set; }
        public Boolean name_provided { get; set; }
        public String phone { get; set; }
        public OlxShowroomAddress showroom_address { get; set; }
        public String verification_status { get; set; }
    }
}
