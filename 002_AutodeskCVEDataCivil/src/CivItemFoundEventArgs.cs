using System;

namespace Autodesk.CVE.Data.Civil
{
    /// <summary>
    /// Contains the event parameters used when an item has been found
    /// </summary>
    public sealed class CivItemFoundEventArgs : EventArgs
    {
        public CivItemFoundEventArgs(String name)
        {
            Name = name;
        }

        /// <summary>
        /// Gets the name of the item found
        /// </summary>
        public String Name { get; private set; }
    }
}
