using System;

namespace TelviVex
{
	/// <summary>
	/// An index file of the module: 32-bit little-endian integers, read whole.
	/// </summary>
	public class Index_Collection
	{
		private byte[] aBytes;

		public Index_Collection(string sPath)
		{
			aBytes = System.IO.File.ReadAllBytes(sPath);
		}

		/// <summary>
		/// The file's length in bytes, four per entry.
		/// </summary>
		public long FileLength
		{
			get { return aBytes.Length; }
		}

		public int this[int i]
		{
			get { return BitConverter.ToInt32(aBytes, i * 4); }
		}
	}
}
