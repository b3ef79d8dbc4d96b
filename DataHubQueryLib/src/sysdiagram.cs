/*
 * Holds a named diagram with owner and diagram ids, an optional version and its definition as raw
 * bytes.
 */
using System;

namespace DataHubQueryLib
{
    public partial class sysdiagram
    {
        public string name { get; set; }
        public int principal_id { get; set; }
        public int diagram_id { get; set; }
        public Nullable<int> version { get; set; }
        public byte[] definition { get; set; }
    }
}
