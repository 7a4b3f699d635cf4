using System;
using System.Collections;

namespace TelviVex
{
	/// <summary>
	/// words.dat of the module. A record at an offset holds the word's length in one byte, the
	/// word in windows-1251, the count of its verses as a 32-bit little-endian integer and then
	/// each verse as three bytes: book, chapter and verse, 1-based, ascending.
	/// </summary>
	public class Words_File
	{
		private static System.Text.Encoding encoding1251 = System.Text.Encoding.GetEncoding(1251);
		private byte[] aBytes;

		public Words_File(string sPath)
		{
			aBytes = System.IO.File.ReadAllBytes(sPath);
		}

		public static string convertBytes2string(byte[] aLineBytes)
		{
			return encoding1251.GetString(aLineBytes);
		}

		/// <summary>
		/// The word of the record in raw form: Ё and ё stay the chars 168 and 184, their byte
		/// values in windows-1251, as convert2Raw in Form1 makes them.
		/// </summary>
		public string GetWord_raw(int nOffset)
		{
			string sWord = encoding1251.GetString(aBytes, nOffset + 1, aBytes[nOffset]);
			return sWord.Replace('Ё', (char)168).Replace('ё', (char)184);
		}

		public ArrayList GetVersesList(int nOffset)
		{
			int nPos = nOffset + 1 + aBytes[nOffset];
			int nCount = BitConverter.ToInt32(aBytes, nPos);
			ArrayList aVerses = new ArrayList(nCount);
			for (int i = 0; i < nCount; i++)
			{
				byte[] abVerse = new byte[3];
				Array.Copy(aBytes, nPos + 4 + i * 3, abVerse, 0, 3);
				aVerses.Add(abVerse);
			}
			return aVerses;
		}
	}
}
