/*
 * Mirrors the Windows DEV_BROADCAST_VOLUME structure in sequential layout, so it can be marshaled
 * from device-change message data. Drives decodes the unit mask into drive letters.
 */
using System.Runtime.InteropServices;

namespace Ripper
{
    /// <summary>
    /// Struktur für WM_DEVICECHANGE/DBT_DEVTYP_VOLUME
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct DEV_BROADCAST_VOLUME
    {
        public uint dbcv_size;
        public DeviceType dbcv_devicetype;
        uint dbcv_reserved;
        uint dbcv_unitmask;
        public VolumeChangeFlags dbcv_flags;

        /// <summary>
        /// Laufwerksbuchstaben im ANSI-Format
        /// </summary>
        public char[] Drives
        {
            get
            {
                string ls = "";
                // Bit n of the mask stands for the letter 'A' + n, and 65 is the code of 'A'. A
                // mask of 0x14 has bits 2 and 4 set and gives C and E.
                for (char d = 'A'; d <= 'Z'; d++)
                    if ((dbcv_unitmask & (1 << (d - 65))) != 0) ls += d;
                return ls.ToCharArray();
            }
        }
    }
}
