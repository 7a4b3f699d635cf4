using System;

namespace TelviVex
{
	/// <summary>
	/// The saved state: settings.txt in the program's folder, one value a line in the order of the
	/// fields below. Without the file the defaults stand.
	/// </summary>
	public class AppSettings
	{
		public int nBookNumber = 0;
		public int nChapterNumber = 0;
		public int FontSizeMain = 10;
		public int FontSize2 = 6;
		// 1 for on.
		public int AutoDisplay = 0;

		private string sFileName = System.IO.Path.Combine(
			System.IO.Path.GetDirectoryName(typeof(AppSettings).Assembly.Location), "settings.txt");

		public AppSettings()
		{
			if (!System.IO.File.Exists(sFileName))
				return;
			string[] aLines = System.IO.File.ReadAllLines(sFileName);
			nBookNumber = Convert.ToInt32(aLines[0]);
			nChapterNumber = Convert.ToInt32(aLines[1]);
			FontSizeMain = Convert.ToInt32(aLines[2]);
			FontSize2 = Convert.ToInt32(aLines[3]);
			AutoDisplay = Convert.ToInt32(aLines[4]);
		}

		public void Commit()
		{
			System.IO.File.WriteAllLines(sFileName, new string[] {
				Convert.ToString(nBookNumber), Convert.ToString(nChapterNumber),
				Convert.ToString(FontSizeMain), Convert.ToString(FontSize2),
				Convert.ToString(AutoDisplay) });
		}
	}
}
