using System;
using System.Windows.Forms;

namespace Ripper
{
    /// <summary>
    /// Event-Daten für den Einlesevorgang
    /// </summary>
    public class ReadProgressEventArgs : EventArgs
    {
        /// <summary>
        /// Counts are uint, so they cover 0 to 4,294,967,295 bytes.
        /// </summary>
        private uint m_Bytes2Read;
        private uint m_BytesRead;
        private bool m_CancelRead;
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="bytes2read">Anzahl zu lesender Bytes</param>
        /// <param name="bytesread">Anzahl bereits gelesener Bytes</param>
        public ReadProgressEventArgs(uint bytes2read, uint bytesread)
        {
            m_Bytes2Read = bytes2read;
            m_BytesRead = bytesread;
        }

        /// <summary>
        /// Anzahl zu lesender Bytes
        /// </summary>
        public uint Bytes2Read
        {
            get
            {
                return m_Bytes2Read;
            }
        }

        /// <summary>
        /// Anzahl gelesener Bytes
        /// </summary>
        public uint BytesRead
        {
            get
            {
                return m_BytesRead;
            }
        }

        /// <summary>
        /// Ob der Einlesevorgang unterbrochen werden soll
        /// </summary>
        public bool CancelRead
        {
            get
            {
                return m_CancelRead;
            }
            // CancelRead is the only writable member, so handlers report back through it while the
            // byte counts stay fixed.
            set
            {
                m_CancelRead = value;
            }
        }
    }
}
