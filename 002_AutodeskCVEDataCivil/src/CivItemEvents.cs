using System;

namespace Autodesk.CVE.Data.Civil
{
    /// <summary>
    /// Base of the classes that find and extract civil items and tell their callers about it.
    /// </summary>
    public class CivItemEvents
    {
        /// <summary>
        /// Raised when an item has been found.
        /// </summary>
        public event EventHandler<CivItemFoundEventArgs> ItemFound;

        /// <summary>
        /// Raised when an item is extracted.
        /// </summary>
        public event EventHandler<CivItemExtractionEventArgs> Extraction;

        protected void OnItemFound(CivItemFoundEventArgs e)
        {
            var handler = ItemFound;
            if (handler != null)
                handler(this, e);
        }

        protected void OnExtraction(CivItemExtractionEventArgs e)
        {
            var handler = Extraction;
            if (handler != null)
                handler(this, e);
        }
    }
}
