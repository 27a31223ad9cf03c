using System;

namespace Autodesk.CVE.Data.Civil
{
    /// <summary>
    /// Contains the event parameters used in a Civilizer Message event
    /// </summary>
    public sealed class CivilizerMessageEventArgs : EventArgs
    {
        /// <summary>
        /// Creates a new civilizer message event args instance
        /// </summary>
        /// <param name="message">The message</param>
        public CivilizerMessageEventArgs(String message)
        {
            // The message is stored as given, with no null or empty check, so handlers must
            // tolerate a null or blank Message.
            Message = message;
        }

        /// <summary>
        /// Gets the message string
        /// </summary>
        public String Message { get; private set; }
    }
}
