using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace Ripper
{
    /// <summary>
    /// An audio CD drive opened by its letter: whether a disc is ready, and the disc's table of
    /// contents (each track's start frame and the lead-out), read through Windows' CD-ROM control
    /// calls.
    /// </summary>
    public class CDDrive : IDisposable
    {
        private const uint GENERIC_READ = 0x80000000;
        private const uint FILE_SHARE_READ = 0x1;
        private const uint FILE_SHARE_WRITE = 0x2;
        private const uint OPEN_EXISTING = 3;
        private const uint IOCTL_CDROM_READ_TOC = 0x00024000;
        private const uint IOCTL_STORAGE_CHECK_VERIFY = 0x002D4800;
        private const int MAXIMUM_NUMBER_TRACKS = 100;

        [StructLayout(LayoutKind.Sequential)]
        private struct TRACK_DATA
        {
            public byte Reserved;
            public byte ControlAdr;
            public byte TrackNumber;
            public byte Reserved1;
            public byte Address0;
            public byte Minutes;
            public byte Seconds;
            public byte Frames;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct CDROM_TOC
        {
            public ushort Length;
            public byte FirstTrack;
            public byte LastTrack;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAXIMUM_NUMBER_TRACKS)]
            public TRACK_DATA[] TrackData;
        }

        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern SafeFileHandle CreateFile(string fileName, uint access, uint share, IntPtr security, uint creation, uint flags, IntPtr template);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool DeviceIoControl(SafeFileHandle device, uint code, IntPtr inBuffer, uint inSize, ref CDROM_TOC outBuffer, uint outSize, out uint returned, IntPtr overlapped);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool DeviceIoControl(SafeFileHandle device, uint code, IntPtr inBuffer, uint inSize, IntPtr outBuffer, uint outSize, out uint returned, IntPtr overlapped);

        private SafeFileHandle handle;

        /// <summary>Opens the drive; false when the letter names no drive that can be opened.</summary>
        public bool Open(char drive)
        {
            Close();
            handle = CreateFile(@"\\.\" + drive + ":", GENERIC_READ, FILE_SHARE_READ | FILE_SHARE_WRITE, IntPtr.Zero, OPEN_EXISTING, 0, IntPtr.Zero);
            return !handle.IsInvalid;
        }

        public bool IsOpened
        {
            get { return handle != null && !handle.IsInvalid && !handle.IsClosed; }
        }

        /// <summary>True when a disc is in the drive and can be read.</summary>
        public bool IsCDReady()
        {
            uint returned;
            return IsOpened && DeviceIoControl(handle, IOCTL_STORAGE_CHECK_VERIFY, IntPtr.Zero, 0, IntPtr.Zero, 0, out returned, IntPtr.Zero);
        }

        /// <summary>
        /// Reads the table of contents: the start frame of each track in order, and the lead-out's
        /// frame. False when the drive holds no readable disc.
        /// </summary>
        public bool ReadTableOfContents(out List<int> offsets, out int leadOut)
        {
            offsets = new List<int>();
            leadOut = 0;
            CDROM_TOC toc = new CDROM_TOC { TrackData = new TRACK_DATA[MAXIMUM_NUMBER_TRACKS] };
            uint returned;
            if (!IsOpened || !DeviceIoControl(handle, IOCTL_CDROM_READ_TOC, IntPtr.Zero, 0, ref toc, (uint)Marshal.SizeOf(toc), out returned, IntPtr.Zero))
                return false;
            int tracks = toc.LastTrack - toc.FirstTrack + 1;
            for (int i = 0; i <= tracks && i < MAXIMUM_NUMBER_TRACKS; i++)
            {
                TRACK_DATA track = toc.TrackData[i];
                int frame = (track.Minutes * 60 + track.Seconds) * 75 + track.Frames;
                if (i < tracks)
                    offsets.Add(frame);
                else
                    leadOut = frame;
            }
            return tracks > 0;
        }

        public void Close()
        {
            if (handle != null)
                handle.Dispose();
            handle = null;
        }

        public void Dispose()
        {
            Close();
        }
    }
}
