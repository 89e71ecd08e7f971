/*
 * Appends each CD data chunk after the previous one in a caller-owned byte array.
 */
using System;

namespace Ripper
{
    public class CDBufferFiller
    {
        private byte[] BufferArray;
        private int WritePosition;

        public CDBufferFiller(byte[] aBuffer)
        {
            BufferArray = aBuffer;
        }

        public void OnCdDataRead(object sender, DataReadEventArgs ea)
        {
            // The array must hold all chunks together, or BlockCopy throws.
            Buffer.BlockCopy(ea.Data, 0, BufferArray, WritePosition, (Int32)ea.DataSize);
            WritePosition = WritePosition + (Int32)ea.DataSize;
        }
    }
}
