/*
 * Describes one user image: identifiers, height and url, with no logic.
 */
using System;

namespace Obsalin
{
    public class OlxUserImages
    {

        public String external_id { get; set; }
        public Int32 height { get; set; }
        public Int64 id { get; set; }
        public String url { get; set; }
    }
}
