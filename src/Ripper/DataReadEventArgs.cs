/*
 * Carries a byte buffer and a separately stored unsigned size to event handlers; the constructor
 * keeps both as given and never checks that they agree.
 */
namespace Ripper
{
	using System;
	
	public class DataReadEventArgs:EventArgs
	{
		#region Private local data members
		
		private byte[] m_Data;
		private uint m_DataSize;
		#endregion
		
		#region Public data members
		
		public DataReadEventArgs(byte[] data,uint size)
		{
			m_Data=data;
			m_DataSize=size;
		}
		
		
		public byte[] Data
		{
			get
			{
				return m_Data;
			}
		}
		
		public uint DataSize
		{
			get
			{
				return m_DataSize;
			}
		}
		#endregion
	}
}
