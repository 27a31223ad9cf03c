using System;

namespace Autodesk.CVE.Data.Civil
{
    /// <summary>
    /// Contains the event parameters used when an item is extracted
    /// </summary>
    public sealed class CivItemExtractionEventArgs : EventArgs
    {
        public CivItemExtractionEventArgs(String name, int number)
        {
            Name = name;
            Number = number;
        }

        /// <summary>
        /// Gets the name of the item extracted
        /// </summary>
        public String Name { get; private set; }

        /// <summary>
        /// Gets the number that the extractor passes with the item
        /// </summary>
        public int Number { get; private set; }
    }
}
