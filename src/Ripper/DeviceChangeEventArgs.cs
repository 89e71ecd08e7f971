/*
 * Read-only event data for a drive change. The constructor stores the drive letter and change type
 * exactly as passed, and the two properties only return them, so the values never change after
 * construction.
 */
using System;

namespace Ripper
{
    /// <summary>
    /// Hardware-Änderungs-Event-Daten
    /// </summary>
    internal class DeviceChangeEventArgs : EventArgs
    {
        private DeviceChangeEventType m_Type;
        private char m_Drive;
        public DeviceChangeEventArgs(char drive, DeviceChangeEventType type)
        {
            m_Drive = drive;
            m_Type = type;
        }
        /// <summary>
        /// Laufwerksbuchstabe als Großbuchstabe
        /// </summary>
        public char Drive
        {
            get { return m_Drive; }
        }
        /// <summary>
        /// Typ der Änderung
        /// </summary>
        public DeviceChangeEventType ChangeType
        {
            get { return m_Type; }
        }
    }
}
