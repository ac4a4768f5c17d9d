/*
 * Holds one user-defined action: an id, display name, target, type tag, arguments, enable and
 * edited flags and a hotkey. The constructor sets every string to empty and Enable to true, so
 * Type starts non-null for the substring checks below.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Drawing.Imaging;
using System.IO.Compression;

namespace galtanex.QuickAction
{
    public class Action
    {
        private readonly Option _Parent;

        public Action(Option parent)
        {
            _Parent = parent;

            Guid = string.Empty;
            Name = string.Empty;
            Uri = string.Empty;
            Type = string.Empty;
            Arguments = string.Empty;
            Enable = true;
            Edited = false;
            HotKey = Keys.None;
        }

        public string Guid { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string Uri { get; set; }
        public string Arguments { get; set; }
        public bool Enable { get; set; }
        public bool Edited { get; set; }
        /// <summary>
        /// These three properties test substrings of Type, so one Type such as "UserHidden" makes
        /// more than one of them true.
        /// </summary>
        public bool IsSystem { get { return Type.Contains("System"); } }
        public bool IsUser { get { return Type.Contains("User"); } }
        public bool IsHidden { get { return Type.Contains("Hidden"); } }
        public Keys HotKey { get; set; }
    }
}
