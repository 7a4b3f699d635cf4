/*
 * Drives Form1 through its private handlers and fields by reflection, against the module data and
 * settings.txt in the assembly's folder. Start rewrites settings.txt before each form is built,
 * and restart checks feed one form's saved file to the next. A dialog blocks the handler that
 * opens it, so WhenOpen must be armed first; it then acts inside the modal loop.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TelviVex;
using Xunit;

public class Form1Tests
{
	static string sAppDir = Path.GetDirectoryName(typeof(Form1).Assembly.Location);

	// A Form1 started as Main starts it, with these lines as the saved settings, or none.
	static Form1 Start(params string[] aSettings)
	{
		string sFile = Path.Combine(sAppDir, "settings.txt");
		// File.Delete does nothing when the file is absent, so Start with no lines begins from the
		// defaults.
		File.Delete(sFile);
		if (aSettings.Length > 0)
			File.WriteAllLines(sFile, aSettings);
		Form1 f = new Form1();
		f.Show();
		return f;
	}

	static T Field<T>(object o, string sName)
	{
		return (T)o.GetType().GetField(sName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
	}

	static object Call(object o, string sName, params object[] aArgs)
	{
		// GetMethod by name alone throws AmbiguousMatchException on overloads, which is why GoTo
		// looks up showQuote by its empty parameter list.
		return o.GetType().GetMethod(sName, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, aArgs);
	}

	// Acts on the dialog of type T once it is open, from inside its modal loop.
	static void WhenOpen<T>(Action<T> aDo) where T : Form
	{
		// A Windows Forms timer ticks on the UI thread, and ShowDialog's modal loop keeps pumping
		// messages, so the tick runs while the dialog is open.
		Timer timer = new Timer();
		timer.Interval = 50;
		timer.Tick += delegate
		{
			foreach (Form f in Application.OpenForms)
				if (f is T && f.Visible)
				{
					// Disposed before aDo so a later tick cannot act a second time; the is test
					// also matches subclasses, as FormHelp16 for FormHelp32.
					timer.Dispose();
					aDo((T)f);
					return;
				}
		};
		timer.Start();
	}

	static FormSearch Search(Form1 f)
	{
		// Form1's own FormSearch instance, whose selections and nCurVerse hold the position that
		// Where reads.
		return Field<FormSearch>(f, "dialogSearch");
	}

	// The header and the verse shown, "Быт.1:3", or "Быт.1" for a whole chapter.
	static string Where(Form1 f)
	{
		string s = Field<MenuItem>(f, "menuItemFav").Text;
		// nCurVerse is 0-based: header Быт.1 with nCurVerse 2 gives Быт.1:3.
		return Search(f).nCurVerse == -1 ? s : s + ":" + (Search(f).nCurVerse + 1);
	}

	static void Toolbar(Form1 f, int nButton)
	{
		ToolBar toolBar = Field<ToolBar>(f, "toolBar1");
		// Indices count every entry in Buttons; in these tests 2 expands or collapses, 4 and 5
		// step back and forward, and 7 and 8 move up and down.
		Call(f, "toolBar1_ButtonClick", toolBar, new ToolBarButtonClickEventArgs(toolBar.Buttons[nButton]));
	}

	static void Key(Form1 f, Keys key)
	{
		Call(f, "Form1_KeyUp", f, new KeyEventArgs(key));
	}

	static void GoTo(Form1 f, int nBook, int nChapter, int nVerse)
	{
		// Book before chapter, since the book's handler rebuilds the chapter list. nCurVerse goes
		// last, since the chapter's handler resets it to -1. GoTo(f, 1, 3, 2) gives Быт.3:2.
		Search(f).comboBoxBooks.SelectedIndex = nBook - 1;
		Search(f).comboBoxChapter.SelectedIndex = nChapter - 1;
		Search(f).nCurVerse = nVerse - 1;
		typeof(Form1).GetMethod("showQuote", BindingFlags.Instance | BindingFlags.NonPublic, null, Type.EmptyTypes, null).Invoke(f, null);
	}

	// Runs a search through the header's dialog; the found list's items, or "" when it is hidden.
	static string Find(Form1 f, string sWords, bool bWholeWords)
	{
		// Armed before the menu click, which blocks in ShowDialog; Ignore is the search button's
		// result.
		WhenOpen<FormSearch>(d =>
		{
			d.textSearchWords.Text = sWords;
			d.checkBoxWholeWords.Checked = bWholeWords;
			d.DialogResult = DialogResult.Ignore;
		});
		Call(f, "menuItemFav_Click", f, EventArgs.Empty);
		ListBox list = Field<ListBox>(f, "listBoxVerses");
		// A hidden list yields "", the result the tests expect for an empty query or a lone *.
		if (!list.Visible)
			return "";
		Assert.Equal(Convert.ToString(list.Items.Count), Field<Label>(f, "labelVersesCount").Text);
		string[] aItems = new string[list.Items.Count];
		list.Items.CopyTo(aItems, 0);
		return String.Join(" ", aItems);
	}

	[Fact]
	public void Start_OpensTheSavedChapterWhole()
	{
		// The saved book 1 and chapter 1 are 0-based list indices, so they open Исх.2; with no
		// file, the defaults open Быт.1.
		using (Form1 f = Start("1", "1", "10", "6", "0"))
		{
			Assert.Equal("Исх.2", Where(f));
			Assert.Equal(1, Search(f).nVerseMax);
		}
		using (Form1 f = Start())
			Assert.Equal("Быт.1", Where(f));
	}

	[Fact]
	public void Verses_ReadWithoutTheNextVerseNumber()
	{
		using (Form1 f = Start())
		{
			Assert.Equal(13, Search(f).nVerseMax);
			Assert.Equal("Быт.1:2 Земля же была безвидна и пуста, и тьма над бездною, и Дух Божий носился над водою.",
				Call(f, "getVerse", 1, 1, 2, true));
			// Each verse must begin with its own number and stop at its own full stop, with no
			// markup and none of the next verse; verse 14 of this 13-verse chapter gives "".
			for (int nVerse = 1; nVerse <= 13; nVerse++)
			{
				string s = (string)Call(f, "getVerse", 1, 1, nVerse, false);
				Assert.StartsWith(nVerse + " ", s);
				Assert.EndsWith(".", s);
				Assert.DoesNotContain("<", s);
			}
			Assert.Equal("13 И был вечер, и было утро: день третий.", Call(f, "getVerse", 1, 1, 13, false));
			Assert.Equal("", Call(f, "getVerse", 1, 1, 14, false));
		}
	}

	[Fact]
	public void Step_CrossesChapterAndBookEndsButNotTheFirstOrLastVerse()
	{
		using (Form1 f = Start())
		{
			// From the whole Быт.1, forward goes to the next chapter, still whole; collapsing then
			// shows its first verse.
			Toolbar(f, 5);
			Assert.Equal("Быт.2", Where(f));
			Toolbar(f, 2);
			Assert.Equal("Быт.2:1", Where(f));
			// Three steps from Быт.2:1 reach Быт.3:1, since Быт.2 has three verses here; back then
			// returns to Быт.2:3.
			Key(f, Keys.Right);
			Key(f, Keys.Right);
			Key(f, Keys.Right);
			Assert.Equal("Быт.3:1", Where(f));
			Key(f, Keys.Left);
			Assert.Equal("Быт.2:3", Where(f));
			// Быт.3:2 is the last verse of Бытие in this module, so forward crosses into Исход and
			// back returns.
			GoTo(f, 1, 3, 2);
			Toolbar(f, 5);
			Assert.Equal("Исх.1:1", Where(f));
			Toolbar(f, 4);
			Assert.Equal("Быт.3:2", Where(f));
			// Neither the first verse of the first book nor the last verse of Товит, the last
			// book, moves.
			GoTo(f, 1, 1, 1);
			Toolbar(f, 4);
			Assert.Equal("Быт.1:1", Where(f));
			GoTo(f, 77, 2, 1);
			Toolbar(f, 5);
			Assert.Equal("Тов.2:1", Where(f));
		}
	}

	[Fact]
	public void Expand_WritesTheChapterWithTheVerseHighlighted_AndCollapses()
	{
		using (Form1 f = Start())
		{
			GoTo(f, 1, 1, 3);
			Toolbar(f, 2);
			// Expanding writes the chapter to TmpFile.html, with the chosen verse in a highlighted
			// div.
			string s = File.ReadAllText(Path.Combine(sAppDir, "TmpFile.html"));
			Assert.Contains("<a name='sel'></a>1 В начале", s);
			Assert.Contains("<div style='background-color:#FFFFBB;'>3 И сказал Бог: да будет свет. И стал свет.</div>", s);
			Assert.Contains("13 И был вечер", s);
			Toolbar(f, 2);
			Assert.Equal("Быт.1:3", Where(f));
			Assert.False(Field<bool>(f, "bChapterExpanded"));
		}
	}

	[Fact]
	public void Choose_ShowsTheChapter_CancelRestores_AutoDisplayShowsAtOnce()
	{
		using (Form1 f = Start())
		{
			Find(f, "земля", true);
			WhenOpen<FormSearch>(d =>
			{
				// A new book leaves no chapter chosen, yet Yes shows its first chapter, Тов.1.
				d.comboBoxBooks.SelectedIndex = 76;
				Assert.Equal(-1, d.comboBoxChapter.SelectedIndex);
				Assert.Equal(2, d.comboBoxChapter.Items.Count);
				d.DialogResult = DialogResult.Yes;
			});
			Call(f, "menuItemFav_Click", f, EventArgs.Empty);
			Assert.Equal("Тов.1", Where(f));
			Assert.False(Field<Panel>(f, "panel1").Visible);

			WhenOpen<FormSearch>(d =>
			{
				d.comboBoxBooks.SelectedIndex = 1;
				d.comboBoxChapter.SelectedIndex = 1;
				d.DialogResult = DialogResult.Cancel;
			});
			Call(f, "menuItemFav_Click", f, EventArgs.Empty);
			Assert.Equal(76, Search(f).comboBoxBooks.SelectedIndex);
			Assert.Equal(0, Search(f).comboBoxChapter.SelectedIndex);

			// With auto display on, picking a chapter sets Yes by itself inside the dialog.
			Search(f).bAutoDisplayOption = true;
			DialogResult dResPicked = DialogResult.None;
			WhenOpen<FormSearch>(d =>
			{
				d.comboBoxChapter.SelectedIndex = 1;
				dResPicked = d.DialogResult;
				d.DialogResult = DialogResult.Yes;
			});
			Call(f, "menuItemFav_Click", f, EventArgs.Empty);
			Assert.Equal(DialogResult.Yes, dResPicked);
			Assert.Equal("Тов.2", Where(f));
		}
		// A new form reading the saved lines must reopen Тов.2, so the position was written to
		// settings.txt.
		using (Form1 f = Start(File.ReadAllLines(Path.Combine(sAppDir, "settings.txt"))))
			Assert.Equal("Тов.2", Where(f));
	}

	[Fact]
	public void Search_WholeWordsPrefixesIntersectionAndYo()
	{
		using (Form1 f = Start())
		{
			Assert.Equal("Быт.1:2 Быт.1:11 Быт.1:12 Быт.2:1", Find(f, "земля", true));
			Assert.Equal("Быт.1:2", Where(f));
			ArrayList aHighlight = Field<ArrayList>(f, "aWordsToHighlight");
			Assert.True(aHighlight.Contains("земля"));
			Assert.True(aHighlight.Contains("Земля"));

			string sPrefix = "Быт.1:1 Быт.1:2 Быт.1:10 Быт.1:11 Быт.1:12 Быт.2:1 Руф.1:1 Иов.1:1 Прем.Сол.1:1";
			// A trailing * makes a prefix even with whole words, and matching ignores case, so
			// both queries agree.
			Assert.Equal(sPrefix, Find(f, "земл*", true));
			Assert.Equal(sPrefix, Find(f, "Земл", false));
			// Several words keep only the verses that hold all of them; extra spaces are skipped.
			Assert.Equal("Быт.1:11 Быт.1:12", Find(f, "бог  земля", true));
			Assert.Equal("Быт.1:11 Быт.1:12", Find(f, "кит бог земля", true));
			Assert.Equal("Быт.1:12 2Иоан.1:1", Find(f, "ЕЁ", true));
			Assert.Equal("Быт.1:9", Find(f, "соберё", false));

			// Prefixes of the first and the last words in the index, and a lone *.
			Assert.StartsWith("Быт.1:5 Быт.1:10 4Цар.1:1 ", Find(f, "а", false));
			Assert.Equal("", Find(f, "*", false));
			Assert.Equal("Быт.1:9 Деян.1:1 Тов.2:1", Find(f, "я", false));

			// An empty query finds nothing and leaves the last verse shown, Быт.1:9 from the query
			// before.
			Assert.Equal("", Find(f, "", true));
			Assert.Equal("Быт.1:9", Where(f));
		}
	}

	[Fact]
	public void FoundVerses_ItemsAndUpDownKeysShowTheVerse_AndTheListCloses()
	{
		using (Form1 f = Start())
		{
			Find(f, "земля", true);
			ListBox list = Field<ListBox>(f, "listBoxVerses");
			// Selecting an item shows its verse; the up and down keys move the selection.
			list.SelectedIndex = 2;
			Assert.Equal("Быт.1:12", Where(f));
			Key(f, Keys.Up);
			Assert.Equal("Быт.1:11", Where(f));
			Key(f, Keys.Down);
			Key(f, Keys.Down);
			Assert.Equal("Быт.2:1", Where(f));
			Call(f, "buttonCloseVerses_Click", f, EventArgs.Empty);
			Assert.False(list.Visible);
			Assert.False(Field<Panel>(f, "panel1").Visible);
		}
	}

	[Fact]
	public void UpDownButtons_PostKeysToTheMainWindow()
	{
		using (Form1 f = Start())
		{
			Find(f, "земля", true);
			Field<ListBox>(f, "listBoxVerses").SelectedIndex = 2;
			// These buttons post keys, so DoEvents must run before the check; from Быт.1:12, up
			// gives Быт.1:11.
			Toolbar(f, 7);
			Application.DoEvents();
			Assert.Equal("Быт.1:11", Where(f));
			Toolbar(f, 8);
			Application.DoEvents();
			Assert.Equal("Быт.1:12", Where(f));
		}
	}

	[Fact]
	public void Options_AreAppliedAndSaved()
	{
		using (Form1 f = Start())
		{
			WhenOpen<FormOptions>(d =>
			{
				Assert.Equal(6F, d.listBoxVersesSample.Font.Size);
				d.numericFontSizeMain.Value = 14;
				d.numericFontSize2.Value = 9;
				d.checkBoxAutoDisplay.Checked = true;
				d.DialogResult = DialogResult.OK;
			});
			Call(f, "menuItemOptions_Click", f, EventArgs.Empty);
			Assert.Equal(9F, Field<ListBox>(f, "listBoxVerses").Font.Size);
			Assert.True(Search(f).bAutoDisplayOption);
			GoTo(f, 1, 1, 1);
			Toolbar(f, 2);
			Assert.Contains("font-size:14pt;", File.ReadAllText(Path.Combine(sAppDir, "TmpFile.html")));
		}
		using (Form1 f = Start(File.ReadAllLines(Path.Combine(sAppDir, "settings.txt"))))
		{
			// After a restart, the dialog, the auto display flag and the list font carry the saved
			// values.
			FormOptions d = Field<FormOptions>(f, "dialogOptions");
			Assert.Equal(14, d.numericFontSizeMain.Value);
			Assert.Equal(9, d.numericFontSize2.Value);
			Assert.True(d.checkBoxAutoDisplay.Checked);
			Assert.True(Search(f).bAutoDisplayOption);
			Assert.Equal(9F, Field<ListBox>(f, "listBoxVerses").Font.Size);
		}
	}

	[Fact]
	public void Help_OpensTheFormThatFitsTheScreen()
	{
		using (Form1 f = Start())
		{
			foreach (bool bVGA480 in new bool[] { true, false })
			{
				// Sets the screen flag directly; true must open FormHelp32 and false FormHelp16,
				// which WhenOpen<FormHelp32> also matches.
				typeof(Form1).GetField("bVGA480", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(f, bVGA480);
				Type shown = null;
				WhenOpen<FormHelp32>(d =>
				{
					shown = d.GetType();
					Assert.Contains("Выход", d.Controls[0].Text);
					d.DialogResult = DialogResult.OK;
				});
				Call(f, "menuItemHelp_Click", f, EventArgs.Empty);
				Assert.Equal(bVGA480 ? typeof(FormHelp32) : typeof(FormHelp16), shown);
			}
		}
	}

	[Fact]
	public void Exit_EndsTheProgram()
	{
		// No using here: exit closes the form, and DoEvents lets the close finish before no open
		// form is expected.
		Form1 f = Start();
		Call(f, "menuItemExit_Click", f, EventArgs.Empty);
		Application.DoEvents();
		Assert.False(f.Visible);
		Assert.Empty(Application.OpenForms);
	}
}
