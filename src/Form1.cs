/*
 * Shows scripture text from local data files in a browser control on a Windows CE form, with a
 * search dialog, an options dialog and toolbar navigation. The constructor opens a verse index, a
 * word index and word data from the application folder, restores the saved book, chapter and font
 * settings, and renders that position. Text comes from getVerse, which uses the verse index to
 * find a verse's byte range in a per-book file; showQuote and the expand toggle build HTML from it
 * and record in bChapterExpanded what is shown. Word search binary-searches the sorted word index,
 * merges the sorted verse lists of the words, and fills a side list whose items match
 * aFoundVersesTotal one to one. The current position lives in the search dialog's book and chapter
 * combo boxes and its nCurVerse field, and showQuote commits book and chapter to AppSettings after
 * each render.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace TelviVex
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ToolBarButton toolBarButtonSearch;
		private System.Windows.Forms.ImageList imageListToolbar32;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton toolBarButtonPrev;
		private System.Windows.Forms.ToolBarButton toolBarButtonNext;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItemOptions;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItemExit;
		private FormSearch dialogSearch;
		private FormOptions dialogOptions;
		private FormHelp16 dialogHelp16;
		private FormHelp32 dialogHelp32;
		private AppSettings appSettings;
		
		/// <summary>
		/// Verse index read as nested blocks of book starts, chapter starts and verse offsets;
		/// getVerse shows the layout.
		/// </summary>
		private Index_Collection aVersesIndex;
		/// <summary>
		/// Word index sorted by raw word form in ordinal order; its FileLength shifted right by two
		/// serves as the number of entries.
		/// </summary>
		private Index_Collection aWordsIndex;
		private Words_File aWordsData;
		/// <summary>
		/// Sorted three-byte verse locations (book, chapter, verse, each 1-based) from the last
		/// search; item i of listBoxVerses is built from entry i, so the two must stay in step.
		/// </summary>
		private ArrayList aFoundVersesTotal = null;
		/// <summary>
		/// Words to color in the shown text; each search word is stored twice, in lowercase and
		/// with its first letter uppercased.
		/// </summary>
		private ArrayList aWordsToHighlight = null;
		/// <summary>
		/// Short book names indexed by book number minus one; the order must match the book
		/// numbering in the data and the book combo box.
		/// </summary>
		private ArrayList alBooksShortNames = null;
		private System.Windows.Forms.ToolBarButton toolBarButtonExpand;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label labelVersesCount;
		private System.Windows.Forms.Button buttonCloseVerses;
		public System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.WebBrowser webBrowser1;
		private System.Windows.Forms.MenuItem menuItemFav;

		private System.Windows.Forms.ImageList imageListToolbar16;
		private int nCheckedFav = 4;
		private int[] aFavParamBook = new int[5];
		private int[] aFavParamChapter = new int[5];
		private System.Windows.Forms.ListBox listBoxVerses;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private System.Windows.Forms.ToolBarButton toolBarButtonUp;
		private System.Windows.Forms.ToolBarButton toolBarButtonDown;
		private System.Windows.Forms.MenuItem menuItemHelp;
		/// <summary>
		/// True while the whole chapter is shown rather than one verse; the expand toggle,
		/// Prev/Next and the key handler all branch on it.
		/// </summary>
		private bool bChapterExpanded = false;
		
		private string sPathToApp;
		private string sPathToAppSlashes;
		/// <summary>
		/// Set when the shorter screen side is at least 480 pixels; it picks the 32-pixel toolbar
		/// images and the larger help form.
		/// </summary>
		private bool bVGA480 = false;
		
		public int[] aVersesIndexZ;
		public int[] aWordsIndexZ;
		
		// Declaration made manually
		private System.ComponentModel.IContainer components;
		
		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Keeps the folder of the running module with its trailing separator, so data file
			// names can be appended directly.
			sPathToApp = System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName;
			sPathToApp = sPathToApp.Substring(0, sPathToApp.LastIndexOf(System.IO.Path.DirectorySeparatorChar)+1);
			
			sPathToAppSlashes = sPathToApp.Replace("\\", "/").Substring(1);
				
			aWordsToHighlight = new ArrayList();
			aFoundVersesTotal = new ArrayList();
			// The indexes and word data are opened once from the russian subfolder and handed to
			// the search dialog, so the dialog and this form read the same objects.
			aVersesIndex = new Index_Collection(sPathToApp + "russian\\verses.idx");
			aWordsIndex = new Index_Collection(sPathToApp + "russian\\words.idx");
			aWordsData = new Words_File(sPathToApp + "russian\\words.dat");
			
			dialogSearch = new FormSearch();
			dialogSearch.aVersesIndex = aVersesIndex;
			dialogSearch.aWordsIndex = aWordsIndex;
			dialogSearch.InitializeSelectedIndex();
			
			dialogOptions = new FormOptions();

			appSettings = new AppSettings();
			
			// Saved positions are zero-based combo indexes; they must be set before showQuote at
			// the end of the constructor, which renders from these selections.
			dialogSearch.comboBoxBooks.SelectedIndex = appSettings.nBookNumber;
			dialogSearch.comboBoxChapter.SelectedIndex = appSettings.nChapterNumber;
			dialogOptions.numericFontSizeMain.Value = appSettings.FontSizeMain;
			dialogOptions.numericFontSize2.Value = appSettings.FontSize2;
			// The auto-display flag is held in two places, the search dialog's field and the
			// options checkbox; both are set from the stored value, where 1 means on.
			dialogSearch.bAutoDisplayOption = dialogOptions.checkBoxAutoDisplay.Checked = appSettings.AutoDisplay == 1;
		  listBoxVerses.Font = new System.Drawing.Font(listBoxVerses.Font.Name, 
                            appSettings.FontSize2 , System.Drawing.FontStyle.Regular );       
          
     
          Rectangle rect = Screen.PrimaryScreen.Bounds; 
          
          // The shorter screen side decides the toolbar image size: below 480 pixels the 16-pixel
          // list is used, otherwise the 32-pixel list.
          if (Math.Min(rect.Width, rect.Height) < 480) {
      
      		toolBar1.ImageList = imageListToolbar16;
      		bVGA480 = false;
      
                  } else {
      
      		toolBar1.ImageList = imageListToolbar32;
      		bVGA480 = true;
                  }
          // 77 short names, one per book number 1 to 77; getVerse, showQuote and the result list
          // all index this list by book number minus one or by the book combo index.
          alBooksShortNames = new ArrayList();
          alBooksShortNames.Add("Быт.");
          alBooksShortNames.Add("Исх.");
          alBooksShortNames.Add("Лев.");
          alBooksShortNames.Add("Чис.");
          alBooksShortNames.Add("Втор.");
          alBooksShortNames.Add("Иис.Нав.");
          alBooksShortNames.Add("Суд.");
          alBooksShortNames.Add("Руф.");
          alBooksShortNames.Add("1Цар.");
          alBooksShortNames.Add("2Цар.");
          alBooksShortNames.Add("3Цар.");
          alBooksShortNames.Add("4Цар.");
          alBooksShortNames.Add("1Пар.");
          alBooksShortNames.Add("2Пар.");
          alBooksShortNames.Add("Ездр.");
          alBooksShortNames.Add("Неем.");
          alBooksShortNames.Add("Есф.");
          alBooksShortNames.Add("Иов.");
          alBooksShortNames.Add("Пс.");
          alBooksShortNames.Add("Пр.");
          alBooksShortNames.Add("Еккл.");
          alBooksShortNames.Add("Песн.");
          alBooksShortNames.Add("Ис.");
          alBooksShortNames.Add("Иер.");
          alBooksShortNames.Add("Плач.");
          alBooksShortNames.Add("Иез.");
          alBooksShortNames.Add("Дан.");
          alBooksShortNames.Add("Ос.");
          alBooksShortNames.Add("Иоил.");
          alBooksShortNames.Add("Ам.");
          alBooksShortNames.Add("Авд.");
          alBooksShortNames.Add("Ион.");
          alBooksShortNames.Add("Мих.");
          alBooksShortNames.Add("Наум.");
          alBooksShortNames.Add("Авв.");
          alBooksShortNames.Add("Соф.");
          alBooksShortNames.Add("Агг.");
          alBooksShortNames.Add("Зах.");
          alBooksShortNames.Add("Мал.");
          alBooksShortNames.Add("Мф.");
          alBooksShortNames.Add("Марк.");
          alBooksShortNames.Add("Лк.");
          alBooksShortNames.Add("Иоан.");
          alBooksShortNames.Add("Деян.");
          alBooksShortNames.Add("Иак.");
          alBooksShortNames.Add("1Пет.");
          alBooksShortNames.Add("2Пет.");
          alBooksShortNames.Add("1Иоан.");
          alBooksShortNames.Add("2Иоан.");
          alBooksShortNames.Add("3Иоан.");
          alBooksShortNames.Add("Иуд.");
          alBooksShortNames.Add("Рим.");
          alBooksShortNames.Add("1Кор.");
          alBooksShortNames.Add("2Кор.");
          alBooksShortNames.Add("Гал.");
          alBooksShortNames.Add("Еф.");
          alBooksShortNames.Add("Флп.");
          alBooksShortNames.Add("Кол.");
          alBooksShortNames.Add("1Фесс.");
          alBooksShortNames.Add("2Фесс.");
          alBooksShortNames.Add("1Тим.");
          alBooksShortNames.Add("2Тим.");
          alBooksShortNames.Add("Тит.");
          alBooksShortNames.Add("Фил.");
          alBooksShortNames.Add("Евр.");
          alBooksShortNames.Add("Откр.");
          alBooksShortNames.Add("1Макк.");
          alBooksShortNames.Add("2Макк.");
          alBooksShortNames.Add("3Макк.");
          alBooksShortNames.Add("Вар.");
          alBooksShortNames.Add("2Ездр.");
          alBooksShortNames.Add("3Ездр.");
          alBooksShortNames.Add("Иудиф.");
          alBooksShortNames.Add("Посл.Иер.");
          alBooksShortNames.Add("Прем.Сол.");
          alBooksShortNames.Add("Сир.");
          alBooksShortNames.Add("Тов.");
          
					// Show verse
					showQuote();		
		}

		~Form1()
		{
			// Settings are committed again when the form is finalized, besides the commits after
			// each render and each options change.
			appSettings.Commit();
		}


		private void menuItemExit_Click(object sender, System.EventArgs e)
		{
			Application.Exit();
		}

		private void menuItemOptions_Click(object sender, System.EventArgs e)
		{
			
			// The previews are filled from the current control values before the dialog opens, so
			// it shows samples at the sizes in effect.
			dialogOptions.webBrowserSample.DocumentText = 
			"<html><body bgcolor=#ffffff><div style='font-size:" + 
			Convert.ToString(dialogOptions.numericFontSizeMain.Value)  +
			"pt;'>Образец основного шрифта</div></body></html>";
			
			dialogOptions.listBoxVersesSample.Font = new System.Drawing.Font(
			dialogOptions.listBoxVersesSample.Font.Name, 
                        Convert.ToInt32(dialogOptions.numericFontSize2.Value), 
                        System.Drawing.FontStyle.Regular );

			dialogOptions.ShowDialog();

			// Values are copied back and committed whatever the dialog returns, and the text is
			// then rendered again at the new main font size.
			appSettings.FontSizeMain = Convert.ToInt32( dialogOptions.numericFontSizeMain.Value);
			appSettings.FontSize2 = Convert.ToInt32( dialogOptions.numericFontSize2.Value);
			
			dialogSearch.bAutoDisplayOption = dialogOptions.checkBoxAutoDisplay.Checked;
			appSettings.AutoDisplay = dialogOptions.checkBoxAutoDisplay.Checked ? 1 : 0;

		  // A new Font is built because Font objects cannot be resized in place; its size comes
		  // from the second font setting.
		  listBoxVerses.Font = new System.Drawing.Font(listBoxVerses.Font.Name, 
                            appSettings.FontSize2 , System.Drawing.FontStyle.Regular );       
                              		
			
			appSettings.Commit();
			showQuote();
		
		}

		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Dispatch is by button position: 0 search, 1 separator, 2 expand or collapse, 3
			// separator, 4 previous, 5 next, 6 separator, 7 up, 8 down. Reordering
			// toolBar1.Buttons shifts these cases; Form1_KeyUp also comes through here by passing
			// the Prev and Next buttons.
			switch (toolBar1.Buttons.IndexOf(e.Button))
			{
				case 0  : 
					// Focus goes to the search text box, then the dialog opens through the same
					// handler as the menu item.
					dialogSearch.textSearchWords.Focus();
					menuItemFav_Click(sender,e);
					break;
				case 1  : 
					break;
				case 2  :  // Chapter expanded
                               
					string s = 
					"<html>" +
					@"<META http-equiv='Content-Type' content='text/html; charset=Utf-8'>" + 
					"<body bgcolor=#ffffff><div style='font-size:" + 
					Convert.ToString(dialogOptions.numericFontSizeMain.Value)  +
					"pt;'>";
					
					string sBefore;
					string sAfter;
					bool bFound = false;
				
					// Toggles between one verse and the whole chapter; bChapterExpanded records
					// which is now shown.
					if (bChapterExpanded)
					{ // Collapse
						// A negative nCurVerse means no verse is chosen; collapsing then falls
						// back to verse 1 and stores index 0 so later navigation starts there.
						if (dialogSearch.nCurVerse > -1)
						{
							s = s + getVerse(dialogSearch.comboBoxBooks.SelectedIndex + 1,dialogSearch.comboBoxChapter.SelectedIndex + 1, dialogSearch.nCurVerse + 1 , true);
						}
						else
						{
							dialogSearch.nCurVerse = 0;
							s = s + getVerse(dialogSearch.comboBoxBooks.SelectedIndex + 1,dialogSearch.comboBoxChapter.SelectedIndex + 1 , 1 , true);
						}	
						bChapterExpanded = false;
					}
					else
					{ // Expand
						
						s = s +  
						"<b>" + 
						dialogSearch.comboBoxBooks.Items[dialogSearch.comboBoxBooks.SelectedIndex] + 
						" " + (dialogSearch.comboBoxChapter.SelectedIndex + 1) + 
						"</b><br>";

                                                // The bar runs from 0 to the verse count plus 1 and
                                                // is hidden again once the chapter text is built.
                                                progressBar1.Value = 0;
                                     	        progressBar1.Minimum = 0;
					progressBar1.Maximum = dialogSearch.nVerseMax + 1;
					progressBar1.Visible=true;

                                                // nHighlight is the 1-based current verse and gets a
                                                // colored background; the sel anchor goes two verses
                                                // earlier, but not before verse 1, so scrolling to
                                                // it leaves context above. With nCurVerse 9, verse
                                                // 10 is highlighted and the anchor sits at verse 8;
                                                // with nCurVerse -1 nothing is highlighted and the
                                                // anchor is at verse 1.
                                                int nHighlight = dialogSearch.nCurVerse+1;
						int nMarked = Math.Max(1,nHighlight-2);
						// The loop variable is a 1-based verse number, separate from the dialog's
						// zero-based nCurVerse field.
						for (int nCurVerse = 1 ; nCurVerse <= dialogSearch.nVerseMax; nCurVerse++)
						{
							
							if (nCurVerse == nHighlight )
							{
							 	sBefore = "<div style='background-color:#FFFFBB;'>";
							 	sAfter = "</div>";
							 	bFound = true;
							} else {
						     		sBefore = "";
						     		sAfter = "";
						     	}
						     	
						     	if (nCurVerse == nMarked)
						     	{
						     	sBefore = "<a name='sel'></a>"+sBefore;
						     	}
						
							s = s  + sBefore
							+ getVerse(dialogSearch.comboBoxBooks.SelectedIndex + 1,dialogSearch.comboBoxChapter.SelectedIndex + 1, nCurVerse , false) + sAfter
							+ "<br>"; 
							
							// The bar advances on verses 1, 6, 11 and so on, not on every verse.
							if (nCurVerse % 5 == 1) {
							        progressBar1.Value = nCurVerse;
							}
							
						}
						bChapterExpanded = true;
                                                progressBar1.Value = progressBar1.Maximum ;
					        progressBar1.Visible = false;  			
					}

				s = s + "</div></body></html>";
				
							
				// Without a highlighted verse the HTML is assigned directly. With one, it is
				// written to TmpFile.html in the application folder and loaded by URL with the
				// #sel fragment, so the browser scrolls to the anchor; the collapse branch never
				// sets bFound and takes the first path.
				if (!bFound)
				{
					webBrowser1.DocumentText = s;
				} else {
					using (System.IO.StreamWriter file =new System.IO.StreamWriter(sPathToApp +"TmpFile.html"))
					{
					file.Write(s);
					}
					webBrowser1.Url =new Uri("file:///"+sPathToAppSlashes+"TmpFile.html#sel");

				}
				break;
				case 3  :  
					break;
					
				case 4  :   
					// In chapter view nCurVerse is reset to -1, so the step moves by whole chapter
					// and showQuote renders the full chapter again.
					if (bChapterExpanded)
					{
						dialogSearch.nCurVerse = -1;
					}
					// In verse view a step back within the chapter just decrements the zero-based
					// verse. At verse 0 the previous chapter is chosen; at chapter 0 the previous
					// book's last chapter. At the first chapter of the first book nothing moves
					// and the same text is shown again.
					if ( (!bChapterExpanded)  && (dialogSearch.nCurVerse > 0))
					{
						dialogSearch.nCurVerse--;
					}
					else 
					{
						if ( dialogSearch.comboBoxChapter.SelectedIndex >  0 )
						{
							dialogSearch.comboBoxChapter.SelectedIndex = dialogSearch.comboBoxChapter.SelectedIndex -1;
							// getMaxVerse returns a 1-based count, so subtracting 1 gives the
							// zero-based last verse: for a chapter of 25 verses, nCurVerse becomes
							// 24.
							if (!bChapterExpanded)
								dialogSearch.nCurVerse = getMaxVerse(dialogSearch.comboBoxBooks.SelectedIndex + 1,dialogSearch.comboBoxChapter.SelectedIndex + 1) - 1;
						}
						else 
						{
							if ( dialogSearch.comboBoxBooks.SelectedIndex >  0 )
							{
								dialogSearch.comboBoxBooks.SelectedIndex = dialogSearch.comboBoxBooks.SelectedIndex -1;
								// getMaxChapter is read after the book index has changed, so it
								// gives the new book's chapter count; that count minus 1 is its
								// last chapter as a combo index.
								dialogSearch.comboBoxChapter.SelectedIndex = getMaxChapter(dialogSearch.comboBoxBooks.SelectedIndex + 1) - 1;
								if (!bChapterExpanded)
									dialogSearch.nCurVerse = getMaxVerse(dialogSearch.comboBoxBooks.SelectedIndex + 1,dialogSearch.comboBoxChapter.SelectedIndex + 1) -1;
							}
							
						}
					}
					
					showQuote();
				
					break;
				case 5  :   
					if (bChapterExpanded)
					{
						dialogSearch.nCurVerse = -1;
					}
					// Mirror of the previous step: the verse advances while below nVerseMax minus
					// 1, then the chapter, then the book with chapter and verse reset to 0; at the
					// last chapter of the last book the position stays.
					if ( (!bChapterExpanded)  && (dialogSearch.nCurVerse < dialogSearch.nVerseMax -1))
					{
						dialogSearch.nCurVerse++ ;
					}
					else 
					{
						if ( dialogSearch.comboBoxChapter.SelectedIndex < dialogSearch.comboBoxChapter.Items.Count - 1 )
						{
							dialogSearch.comboBoxChapter.SelectedIndex = dialogSearch.comboBoxChapter.SelectedIndex +1 ;
							if (!bChapterExpanded)
								dialogSearch.nCurVerse = 0;
						}
						else 
						{
							if ( dialogSearch.comboBoxBooks.SelectedIndex < dialogSearch.comboBoxBooks.Items.Count - 1)
							{
								dialogSearch.comboBoxBooks.SelectedIndex = dialogSearch.comboBoxBooks.SelectedIndex +1;
								dialogSearch.comboBoxChapter.SelectedIndex = 0 ;
								if (!bChapterExpanded)
									dialogSearch.nCurVerse = 0;
							}
							
						}
					}
					
					showQuote();
				
					break;					
				case 6  :   
					break;				
				case 7  :  
                                        
				// Posts a key-down (0x100) and key-up (0x101) of Up to the form, whose Form1_KeyUp
				// steps the result list when it is showing in verse view, then a PageUp key-down
				// to the browser control to scroll the text. The messages are queued, so they are
				// handled after this handler returns.
				Microsoft.WindowsCE.Forms.Message mDown, mUp;
                               mUp = Microsoft.WindowsCE.Forms.Message.Create(this.Handle, 0x100, (IntPtr)Keys.Up, (IntPtr)1);  
                               Microsoft.WindowsCE.Forms.MessageWindow.PostMessage(ref mUp);
       
                               mUp = Microsoft.WindowsCE.Forms.Message.Create(this.Handle, 0x101, (IntPtr)Keys.Up, (IntPtr)1);
                               Microsoft.WindowsCE.Forms.MessageWindow.PostMessage(ref mUp);
	
                         Microsoft.WindowsCE.Forms.Message mPageUp ;
                              mPageUp = Microsoft.WindowsCE.Forms.Message.Create(webBrowser1.Handle, 0x100, (IntPtr)Keys.PageUp ,(IntPtr)0xC001);	
                              Microsoft.WindowsCE.Forms.MessageWindow.PostMessage(ref mPageUp); 
			 
			 break;
				case 8 :
			
                                 // mDown was declared in the previous section; all switch sections
                                 // share one scope, so that declaration must stay in place for
                                 // this one to compile. Same sequence as Up, with Down and
                                 // PageDown.
                                 mDown = Microsoft.WindowsCE.Forms.Message.Create(this.Handle, 0x100, (IntPtr)Keys.Down, (IntPtr)1);  
                                 Microsoft.WindowsCE.Forms.MessageWindow.PostMessage(ref mDown);
       
                                 mDown = Microsoft.WindowsCE.Forms.Message.Create(this.Handle, 0x101, (IntPtr)Keys.Down, (IntPtr)1);
                                 Microsoft.WindowsCE.Forms.MessageWindow.PostMessage(ref mDown);
	
                               Microsoft.WindowsCE.Forms.Message mPageDown;
                                 mPageDown = Microsoft.WindowsCE.Forms.Message.Create(webBrowser1.Handle, 0x100, (IntPtr)Keys.PageDown ,(IntPtr)0xC001);	
                                 Microsoft.WindowsCE.Forms.MessageWindow.PostMessage(ref mPageDown); 	
				
			break;
			}
		
		}

		/// <summary>
		/// Every word narrows the result by intersection with the verses found so far. A word that
		/// finds no verse at all is skipped and leaves the result unchanged. Input is lowercased
		/// and split on white space; empty pieces from repeated spaces, and a lone *, are ignored.
		/// </summary>
		private void FindWordsAndFillVerseList (string strWords, System.Windows.Forms.ListBox listBoxVerses)
		{

			strWords = strWords.ToLower();
			
			bool bFirst = true;
			string[] words = strWords.Split();

			aWordsToHighlight.Clear();
			listBoxVerses.Visible = false;
			listBoxVerses.Items.Clear();
			aFoundVersesTotal.Clear();
			foreach ( string wordsIn in words )
			{
			    if (!(wordsIn == "" || wordsIn == "*"))	
			    {
				string word = wordsIn;
				// Unless whole-word matching is on, every word becomes a prefix search by getting
				// a trailing *; a word that already ends in * is a prefix search either way.
				if ( (!dialogSearch.checkBoxWholeWords.Checked) 
						&& ( ! word.EndsWith("*") ) ) {
						word = word + "*";
				}
				if ( word.EndsWith("*") )
				{
				
					// The * is removed and the rest is the prefix; a prefix with no matches adds
					// neither verses nor highlights.
					string mask_word = word.Substring(0,word.Length - 1);				
					ArrayList aFoundVersesTemp = GetVersesListMask(mask_word);
					
					if (aFoundVersesTemp.Count > 0) 
					{
						if (bFirst)
						{
							
							aFoundVersesTotal = aFoundVersesTemp;
							bFirst = false;
		
						}
						else
						{
							// Intersection only runs while earlier words left some verses; once
							// the result is empty it stays empty for the remaining words.
							if (aFoundVersesTotal.Count > 0) 
							{
								aFoundVersesTotal = IntersectSortedArrays(aFoundVersesTemp , aFoundVersesTotal);

							}
						}
							aWordsToHighlight.Add(mask_word);
							// Both forms are kept because showQuote's replacement is
							// case-sensitive.
							aWordsToHighlight.Add(mask_word.Substring(0,1).ToUpper() + mask_word.Substring(1));
					}
				}
				else
				{
					// Whole-word path: an exact match in the word index is required, and an
					// unknown word is skipped without affecting the result.
					int i = FindWord(word);
					if ( i > - 1 )
					{	
						if (bFirst)
						{
							aFoundVersesTotal = aWordsData.GetVersesList(aWordsIndex[i]);
							bFirst = false;
						}
						else
						{

							ArrayList aFoundVersesTemp = aWordsData.GetVersesList(aWordsIndex[i]);
							if (aFoundVersesTotal.Count > 0) 
							{
								aFoundVersesTotal = IntersectSortedArrays(aFoundVersesTemp , aFoundVersesTotal);

							}
							
						}
							aWordsToHighlight.Add(word);
							aWordsToHighlight.Add(word.Substring(0,1).ToUpper() + word.Substring(1));
				
					} 
				}
			    } 
			} 
			
			
			// Labels are short name, chapter, colon and verse: bytes 1, 3, 16 give Быт.3:16, with
			// the chapter byte taken modulo 255.
			if (aFoundVersesTotal.Count > 0) 
			{
				foreach ( byte[] abSingleVerseLocation in aFoundVersesTotal)
				{
					listBoxVerses.Items.Add(
						alBooksShortNames[abSingleVerseLocation[0] - 1] + 
						Convert.ToString(abSingleVerseLocation[1] % 255) +
						":" + Convert.ToString(abSingleVerseLocation[2])
						);
					
				}
				listBoxVerses.Visible = true;
				panel2.Visible = true;
				panel1.Visible = true;
			} else {
				// With no results the side panels are hidden, leaving the text view across the
				// full width.
				panel2.Visible = false;
				panel1.Visible = false;
			}
		}
		
		/// <summary>
		/// Merges two lists sorted ascending by IntVal and keeps entries present in both, taking
		/// the entry from the first list. For keys 1, 3, 5 and 3, 4, 5 the result is 3, 5. The loop
		/// body runs before its bounds test, so both lists must hold at least one entry;
		/// FindWordsAndFillVerseList checks the accumulated list before calling.
		/// </summary>
		private ArrayList IntersectSortedArrays(ArrayList aFoundVerses , ArrayList aFoundVersesTemp)
		{
			ArrayList aFoundVersesTotal = new ArrayList(100);
			int i = 0 ;
			int j = 0 ;
			do
			{
			
				byte[] abVerseTemp  = (byte[])aFoundVerses[i];
				byte[] abVerseTemp2 = (byte[])aFoundVersesTemp[j];

				if ( IntVal(abVerseTemp) < IntVal(abVerseTemp2) )
				{
					i++;
				} else if ( IntVal(abVerseTemp) > IntVal(abVerseTemp2) )
				{
					j++ ;
				} else
				{
					aFoundVersesTotal.Add(abVerseTemp);
					i++; j++;
				} 
			
			} while ( (i < aFoundVerses.Count) && (j < aFoundVersesTemp.Count) );
			
			return aFoundVersesTotal;

			
		}
		/// <summary>
		/// Merges two sorted lists into one sorted list, keeping one copy of an entry found in
		/// both, then appends what is left of either list. For keys 1, 4 and 2, 4, 7: 1 is taken,
		/// then 2, then 4 once, the first list runs out, and 7 is appended, giving 1, 2, 4, 7. As
		/// in the intersection, the first pass runs before any bounds check.
		/// </summary>
		private ArrayList UnionSortedArrays(ArrayList aFoundVerses , ArrayList aFoundVersesTemp)
		{

			ArrayList aFoundVersesTotal = new ArrayList(1000);
			int i = 0 ;
			int j = 0 ;
			byte[] abVerseTemp;  
			byte[] abVerseTemp2;
			do
			{
			
				abVerseTemp  = (byte[])aFoundVerses[i];
				abVerseTemp2 = (byte[])aFoundVersesTemp[j];
				
				if ( IntVal(abVerseTemp) < IntVal(abVerseTemp2) )
				{
					aFoundVersesTotal.Add(abVerseTemp);
					i++;
				} else if ( IntVal(abVerseTemp) > IntVal(abVerseTemp2) )
				{
					aFoundVersesTotal.Add(abVerseTemp2);
					j++ ;
				} else
				{
					aFoundVersesTotal.Add(abVerseTemp);
					i++; j++;
				} 
				
				// Leaving as soon as the first list is used up keeps i from indexing past its end;
				// the rest of the second list is appended below.
				if (i >= aFoundVerses.Count) break;
			
			} while ( j < aFoundVersesTemp.Count ) ;
			
			while (i < aFoundVerses.Count)
			{	
				aFoundVersesTotal.Add(aFoundVerses[i]);
				i++;
			}
			for (; j < aFoundVersesTemp.Count ; j++ )
			{
				aFoundVersesTotal.Add(aFoundVersesTemp[j]);
			}
			
			return aFoundVersesTotal;

			
		}
		
		/// <summary>
		/// Finds every indexed word that starts with the given prefix and returns the union of
		/// their verse lists, sorted by IntVal.
		/// </summary>
		private ArrayList GetVersesListMask( string strMaskWord )
		{
			// The prefix is converted the same way as FindWord's input, so it compares against the
			// raw stored words.
			strMaskWord = convert2Raw(strMaskWord);
			string sComp;
			ArrayList aFoundVersesTotal = new ArrayList(1000);
			int nMinElem = -1 ;
			// Bounds are exclusive, -1 and the entry count. Only the first strMaskWord.Length
			// characters are compared, so any word with the prefix ends the search, not
			// necessarily the first such word in the index.
			int nMaxElem = Convert.ToInt32(aWordsIndex.FileLength >> 2) ;
			int nCurElem = 0 ;
			int nCmpResult;
			
			do
			{
		     		nCurElem = (nMinElem+nMaxElem)>>1;
				sComp = aWordsData.GetWord_raw(aWordsIndex[nCurElem]);
				
				nCmpResult = String.Compare(
					strMaskWord, 0 , sComp , 0, strMaskWord.Length , StringComparison.Ordinal);

		     		if (nCmpResult < 0) 
		     		{
		     		   	nMaxElem = nCurElem; 
		     		} else  if ( nCmpResult > 0 ) 
		     		{		
					nMinElem = nCurElem;
				} else
				{
					break;
				}  
			} while( ( nMaxElem - nMinElem ) > 1);
			
			// No word has the prefix, so the empty list is returned.
			if (nCmpResult != 0) 
			{  
				return aFoundVersesTotal ;
			}
			
			// We find this word, now add verses
				
			aFoundVersesTotal = aWordsData.GetVersesList(aWordsIndex[nCurElem]);
			
			// Go left 
			int i;
			// Walks left from the match; the first word that no longer starts with the prefix, or
			// the start of the index, ends the loop.
			for (	i = nCurElem - 1 ; i >= 0 &&
					String.Compare(
					strMaskWord, 0 , 
					aWordsData.GetWord_raw(aWordsIndex[i]) , 
					0, strMaskWord.Length , StringComparison.Ordinal) == 0 ; i-- 
			    )
			{
				// The hit may lie anywhere in the run of words sharing the prefix, so both
				// directions are walked and each word's verses are merged into the sorted result.
				aFoundVersesTotal = UnionSortedArrays(aFoundVersesTotal , 
					aWordsData.GetVersesList(aWordsIndex[i]));
			}
				
			
				// Go right 
			for (	i = nCurElem + 1 ; i < Convert.ToInt32(aWordsIndex.FileLength >> 2) &&
					String.Compare(
					strMaskWord, 0 , 
					aWordsData.GetWord_raw(aWordsIndex[i]) , 
					0, strMaskWord.Length , StringComparison.Ordinal) == 0 ; i++ 
			    )
			{
				// Stops at the first word without the prefix or at the last entry of the index.
				aFoundVersesTotal = UnionSortedArrays(aFoundVersesTotal , 
					aWordsData.GetVersesList(aWordsIndex[i]));
			}
				
			
			return aFoundVersesTotal ;		
		}
		private string convert2Raw(string strMaskWord)
		{
			// Replaces two characters with other code points, so input matches the form returned
			// by GetWord_raw; FindWord and GetVersesListMask both depend on it.
			strMaskWord = strMaskWord.Replace(Convert.ToChar(1025), Convert.ToChar(168));
			strMaskWord = strMaskWord.Replace(Convert.ToChar(1105), Convert.ToChar(184));
			return strMaskWord;
			
		}
		/// <summary>
		/// Exact binary search over the sorted word index with exclusive bounds -1 and the entry
		/// count; returns the entry position or -1. With 8 entries and the word at 6: midpoint 3 is
		/// smaller, so the low bound becomes 3; midpoint 5 moves it to 5; midpoint 6 matches.
		/// </summary>
		private int FindWord( string strWord)
		{
			strWord =  convert2Raw(strWord);
			string sComp;
			int nMinElem = -1 ;
			int nMaxElem = Convert.ToInt32(aWordsIndex.FileLength >> 2) ;
			int nCurElem = 0 ;
			int nCmpResult = 0 ;
			
			do
			{
		     		nCurElem = (nMinElem+nMaxElem)>>1;
				sComp = aWordsData.GetWord_raw(aWordsIndex[nCurElem]);
				nCmpResult = String.Compare(strWord, sComp , StringComparison.Ordinal);
		     		if (nCmpResult < 0) 
		     		{
		     		   	nMaxElem = nCurElem; 
		     		} else  if ( nCmpResult > 0 ) 
		     		{		
					nMinElem = nCurElem; 
				} else
					 break;
			} while( ( nMaxElem - nMinElem ) > 1);
			
			if ( nCmpResult == 0 )
			{  
			 return nCurElem; 
			} else {
			 return -1;
			}
			
		}
		/// <summary>
		/// Returns one verse as text, preceded by its number and a space and, when bFullLink is
		/// set, by short name and chapter, as in Быт.3:16 followed by the verse.
		/// </summary>
		private string getVerse(int nBook, int nChapter, int nVerse, bool bFullLink)
		{
			string s = "";
			
			if (bFullLink)
			{
				s += alBooksShortNames[nBook - 1];
				s += Convert.ToString(nChapter);
				s += ":";
			} 
			s += Convert.ToString(nVerse);
			s += " " ;

			// Index layout as read here: entry nBook is where the book's block starts; entry at
			// block start plus chapter is where the chapter's block starts; that block's first
			// entry is the verse count plus 1, and entry start plus verse is the verse's byte
			// offset in the book file.
			int nStartBook = aVersesIndex[nBook];
			int nStartChapter = aVersesIndex[nStartBook + nChapter];
		
			int nMaxVerse = aVersesIndex[nStartChapter ] - 1 ;
			
			// A verse beyond the chapter gives an empty string, label included.
			if (nVerse > nMaxVerse) return "";
		
			int nIndexVerse = aVersesIndex[nStartChapter + nVerse];
			int nIndexNextVerse = aVersesIndex[nStartChapter + nVerse + 1];
			// The byte length is the gap to the next verse's offset minus 19 for verses below 9
			// and minus 20 otherwise; for the last verse nothing is subtracted. For verse 3 with
			// offsets 1000 and 1150, 131 bytes are read.
			int nLenVerseNum = nVerse < 9 ? 19 : 20;
			if ( nVerse == nMaxVerse ) { 
				nLenVerseNum = 0 ;
			}
			
			byte[] aLineBytes = new byte[ nIndexNextVerse - nIndexVerse - nLenVerseNum ];

			// One file per book with a two-digit number: book 7 opens ru07.htm, book 12 opens
			// ru12.htm.
			string fileName = sPathToApp + "russian\\ru" 
				+ (nBook < 10 ? "0" : "" ) + Convert.ToString(nBook) 
				+ ".htm" ;	
			
			// The file is opened and closed on every call, so an expanded chapter opens it once
			// per verse; the finally block closes it even after the error message.
			System.IO.BinaryReader fileRead = new System.IO.BinaryReader(System.IO.File.Open(fileName, System.IO.FileMode.Open));
            try
            {
                fileRead.BaseStream.Position = nIndexVerse;
                fileRead.Read(aLineBytes, 0, nIndexNextVerse - nIndexVerse - nLenVerseNum);
            }
            catch(System.IO.EndOfStreamException)
            {
                MessageBox.Show("Error reading file:"+fileName , "File reading error");
            }
            finally
            {
                fileRead.Close();
            }
			s += Words_File.convertBytes2string(aLineBytes);
			return s;
			
		}
		private int getMaxVerse(int nBook, int nChapter)
		{
			// Verse count of a chapter: the chapter block's first entry minus 1, read the same way
			// as in getVerse.
			int nStartBook = aVersesIndex[nBook];
			int nStartChapter = aVersesIndex[nStartBook + nChapter];
			return aVersesIndex[nStartChapter ] - 1 ;
		}
		private int getMaxChapter(int nBook)
		{
			// Chapter count of a book: the first entry of the book's block.
			int nStartBook = aVersesIndex[nBook];
			
			return aVersesIndex[nStartBook];
		}
		private void showQuote()
		{
			// Renders the current position with no highlighting.
			showQuote(new ArrayList());
		}
		private void showQuote(ArrayList aWordsToHighlight)
		{
			
			// The Fav menu caption shows the short name and 1-based chapter; combo index 4 appears
			// as 5.
			string header = 
				Convert.ToString(alBooksShortNames[dialogSearch.comboBoxBooks.SelectedIndex ]) + 
				(dialogSearch.comboBoxChapter.SelectedIndex + 1);
			menuItemFav.Text = header;
			
			string s = 
				"<html><body bgcolor=#ffffff><div style='font-size:" + 
				Convert.ToString(dialogOptions.numericFontSizeMain.Value)  +
				"pt;'>";
			// An nCurVerse of -1 means whole chapter; bChapterExpanded is set in both branches so
			// the toggle and Prev/Next see what is shown.
			if (dialogSearch.nCurVerse > - 1)
			{
				s = s + getVerse(dialogSearch.comboBoxBooks.SelectedIndex + 1 ,
					dialogSearch.comboBoxChapter.SelectedIndex + 1, 
					dialogSearch.nCurVerse + 1, 
					true);
				bChapterExpanded = false;

			}
			else
			{
				s = s +  
				"<b>" + 
				dialogSearch.comboBoxBooks.Items[dialogSearch.comboBoxBooks.SelectedIndex] + 
				" " + (dialogSearch.comboBoxChapter.SelectedIndex + 1) + 
				"</b><br>";

                        	progressBar1.Value = 0;
                             	progressBar1.Minimum = 0;
				progressBar1.Maximum = dialogSearch.nVerseMax + 1;
				progressBar1.Visible=true;

				for (int i = 1 ; i <= dialogSearch.nVerseMax; i++)
				{

					s = s + getVerse(dialogSearch.comboBoxBooks.SelectedIndex + 1 , 
					dialogSearch.comboBoxChapter.SelectedIndex + 1, i , false)+ 
					"<br>"; 
					if (i % 5 == 1) {
					     progressBar1.Value = i ;
					}
					
				}
				bChapterExpanded = true;
                                progressBar1.Value = progressBar1.Maximum ;
			        progressBar1.Visible = false;
				
			}
			s = s + "</div></body></html>";
			
			// Each word is colored only where it follows a space, [, ( or >, so it matches at word
			// starts, including right after a tag. Only the matched part is wrapped, so a prefix
			// colors the start of a longer word: a space then w becomes a space then <font
			// color=#cc0000>w</font>.
			foreach ( string wordsToHighlight in  aWordsToHighlight)
			{
				s = s.Replace(" " + wordsToHighlight, " <font color=#cc0000>" + wordsToHighlight 
					+ "</font>");
				s = s.Replace("[" + wordsToHighlight, "[<font color=#cc0000>" + wordsToHighlight 
					+ "</font>");
				s = s.Replace("(" + wordsToHighlight, "(<font color=#cc0000>" + wordsToHighlight 
					+ "</font>");
				s = s.Replace(">" + wordsToHighlight, "><font color=#cc0000>" + wordsToHighlight 
					+ "</font>");
			}
			
			webBrowser1.DocumentText = s;
			// The current book and chapter are saved after every render through this overload.
			saveCurrentPosition();
			
		}

		private void saveCurrentPosition()
		{
			// Stores the zero-based combo indexes and commits at once, so the constructor restores
			// them on the next start.
			appSettings.nBookNumber = dialogSearch.comboBoxBooks.SelectedIndex;
			appSettings.nChapterNumber = dialogSearch.comboBoxChapter.SelectedIndex;
			appSettings.Commit();
		
		}
		private void listBoxVerses_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The designer fills the list with two placeholder items while no search has run, so
			// selections beyond aFoundVersesTotal are ignored. Otherwise the 1-based location
			// bytes become zero-based combo indexes and verse, and the verse is shown with the
			// search words highlighted.
			if (listBoxVerses.SelectedIndex < 0 || listBoxVerses.SelectedIndex >= aFoundVersesTotal.Count)
				return;
			byte[] abSelectedVerse = (byte[])aFoundVersesTotal[listBoxVerses.SelectedIndex];
			dialogSearch.comboBoxBooks.SelectedIndex = abSelectedVerse[0] - 1 ;
			dialogSearch.comboBoxChapter.SelectedIndex = abSelectedVerse[1] - 1;
			dialogSearch.nCurVerse = abSelectedVerse[2] - 1 ;
			showQuote(aWordsToHighlight);
			
		}
		private int IntVal(byte[] ByteArr)
		{
			
			// Packs a location into one sortable key, book in the high byte, then chapter, then
			// verse: bytes 2, 5, 10 give 131072 + 1280 + 10 = 132362. Both merge helpers depend on
			// this order.
			return (ByteArr[0] << 16 ) + ( ByteArr[1] << 8 ) + ByteArr[2];
		} 

		private void buttonCloseVerses_Click(object sender, System.EventArgs e)
		{
			// Hides the result list together with both panels that hold it.
			listBoxVerses.Visible = false;
			panel2.Visible = false;
			panel1.Visible = 	false;
		}

		private void panel1_GotFocus(object sender, System.EventArgs e)
		{
			
		}

		private void webBrowser1_DocumentCompleted(object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e)
		{
		
		}

		private void Form1_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// The args object starts with the Prev button and has its Button replaced before each
			// call, since toolBar1_ButtonClick dispatches on the button's position in the toolbar.
			ToolBarButtonClickEventArgs navigate = new ToolBarButtonClickEventArgs(toolBarButtonPrev);      	
    	
		       // Up and Down step through the search results only in verse view while the list is
		       // showing; the selection change then displays that verse.
		       if ((!bChapterExpanded) && 
		       (listBoxVerses.Visible == true))
		       {
     
		               if ((e.KeyCode == Keys.Up) && (listBoxVerses.SelectedIndex > 0))
		               {
		                       listBoxVerses.SelectedIndex = listBoxVerses.SelectedIndex - 1;
		               } 
     
		              if ((e.KeyCode == Keys.Down) && (listBoxVerses.SelectedIndex < listBoxVerses.Items.Count-1))
		               {
		                       listBoxVerses.SelectedIndex = listBoxVerses.SelectedIndex +1 ;
		               }
			}
   
		      // Left and Right act as the Prev and Next toolbar buttons, but only while the result
		      // list is hidden.
		      if ((e.KeyCode == Keys.Left) && 
		       (listBoxVerses.Visible == false))
		      {
		      	navigate.Button = toolBarButtonPrev;
     
		      	toolBar1_ButtonClick(sender,navigate);
    
		       }
   
		       if ((e.KeyCode == Keys.Right) && 
		       (listBoxVerses.Visible == false))
		       {
		       	navigate.Button = toolBarButtonNext;
     
		     	toolBar1_ButtonClick(sender,navigate);
		
		       }

		}

		private void Form1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}

		private void labelVersesCount_ParentChanged(object sender, System.EventArgs e)
		{
		
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.toolBarButtonSearch = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonExpand = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonPrev = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonNext = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonUp = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonDown = new System.Windows.Forms.ToolBarButton();
			this.imageListToolbar32 = new System.Windows.Forms.ImageList();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItemOptions = new System.Windows.Forms.MenuItem();
			this.menuItemHelp = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItemExit = new System.Windows.Forms.MenuItem();
			this.menuItemFav = new System.Windows.Forms.MenuItem();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.panel1 = new System.Windows.Forms.Panel();
			this.listBoxVerses = new System.Windows.Forms.ListBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.labelVersesCount = new System.Windows.Forms.Label();
			this.buttonCloseVerses = new System.Windows.Forms.Button();
			this.panel3 = new System.Windows.Forms.Panel();
			this.webBrowser1 = new System.Windows.Forms.WebBrowser();
			this.imageListToolbar16 = new System.Windows.Forms.ImageList();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolBar1
			// 
			this.toolBar1.Buttons.Add(this.toolBarButtonSearch);
			this.toolBar1.Buttons.Add(this.toolBarButton1);
			this.toolBar1.Buttons.Add(this.toolBarButtonExpand);
			this.toolBar1.Buttons.Add(this.toolBarButton2);
			this.toolBar1.Buttons.Add(this.toolBarButtonPrev);
			this.toolBar1.Buttons.Add(this.toolBarButtonNext);
			this.toolBar1.Buttons.Add(this.toolBarButton3);
			this.toolBar1.Buttons.Add(this.toolBarButtonUp);
			this.toolBar1.Buttons.Add(this.toolBarButtonDown);
			this.toolBar1.ImageList = this.imageListToolbar32;
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// toolBarButtonSearch
			// 
			this.toolBarButtonSearch.ImageIndex = 0;
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButtonExpand
			// 
			this.toolBarButtonExpand.ImageIndex = 3;
			// 
			// toolBarButton2
			// 
			this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButtonPrev
			// 
			this.toolBarButtonPrev.ImageIndex = 1;
			// 
			// toolBarButtonNext
			// 
			this.toolBarButtonNext.ImageIndex = 2;
			// 
			// toolBarButton3
			// 
			this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButtonUp
			// 
			this.toolBarButtonUp.ImageIndex = 5;
			// 
			// toolBarButtonDown
			// 
			this.toolBarButtonDown.ImageIndex = 4;
			// 
			// imageListToolbar32
			// 
			this.imageListToolbar32.ImageSize = new System.Drawing.Size(32, 32);
			this.imageListToolbar32.Images.Clear();
			this.imageListToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource"))));
			this.imageListToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource1"))));
			this.imageListToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource2"))));
			this.imageListToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource3"))));
			this.imageListToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource4"))));
			this.imageListToolbar32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource5"))));
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItem1);
			this.mainMenu1.MenuItems.Add(this.menuItemFav);
			// 
			// menuItem1
			// 
			this.menuItem1.MenuItems.Add(this.menuItemOptions);
			this.menuItem1.MenuItems.Add(this.menuItemHelp);
			this.menuItem1.MenuItems.Add(this.menuItem3);
			this.menuItem1.MenuItems.Add(this.menuItemExit);
			this.menuItem1.Text = "^";
			// 
			// menuItemOptions
			// 
			this.menuItemOptions.Text = "Настройки";
			this.menuItemOptions.Click += new System.EventHandler(this.menuItemOptions_Click);
			// 
			// menuItemHelp
			// 
			this.menuItemHelp.Text = "Справка";
			this.menuItemHelp.Click += new System.EventHandler(this.menuItemHelp_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Text = "-";
			// 
			// menuItemExit
			// 
			this.menuItemExit.Text = "Выход";
			this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
			// 
			// menuItemFav
			// 
			this.menuItemFav.Text = "---";
			this.menuItemFav.Click += new System.EventHandler(this.menuItemFav_Click);
			// 
			// progressBar1
			// 
			this.progressBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.progressBar1.Location = new System.Drawing.Point(0, 248);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(240, 20);
			this.progressBar1.Visible = false;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.listBoxVerses);
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel1.Location = new System.Drawing.Point(174, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(66, 248);
			this.panel1.Visible = false;
			this.panel1.GotFocus += new System.EventHandler(this.panel1_GotFocus);
			// 
			// listBoxVerses
			// 
			this.listBoxVerses.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listBoxVerses.Font = new System.Drawing.Font("Tahoma", 6F, System.Drawing.FontStyle.Regular);
			this.listBoxVerses.Items.Add("Быт.1");
			this.listBoxVerses.Items.Add("Быт.2");
			this.listBoxVerses.Location = new System.Drawing.Point(0, 0);
			this.listBoxVerses.Name = "listBoxVerses";
			this.listBoxVerses.Size = new System.Drawing.Size(66, 232);
			this.listBoxVerses.TabIndex = 2;
			this.listBoxVerses.Visible = false;
			this.listBoxVerses.SelectedIndexChanged += new System.EventHandler(this.listBoxVerses_SelectedIndexChanged);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.labelVersesCount);
			this.panel2.Controls.Add(this.buttonCloseVerses);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 232);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(66, 16);
			this.panel2.Visible = false;
			// 
			// labelVersesCount
			// 
			this.labelVersesCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.labelVersesCount.Location = new System.Drawing.Point(9, 0);
			this.labelVersesCount.Name = "labelVersesCount";
			this.labelVersesCount.Size = new System.Drawing.Size(32, 16);
			this.labelVersesCount.ParentChanged += new System.EventHandler(this.labelVersesCount_ParentChanged);
			// 
			// buttonCloseVerses
			// 
			this.buttonCloseVerses.Dock = System.Windows.Forms.DockStyle.Right;
			this.buttonCloseVerses.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.buttonCloseVerses.Location = new System.Drawing.Point(50, 0);
			this.buttonCloseVerses.Name = "buttonCloseVerses";
			this.buttonCloseVerses.Size = new System.Drawing.Size(16, 16);
			this.buttonCloseVerses.TabIndex = 4;
			this.buttonCloseVerses.Text = " x";
			this.buttonCloseVerses.Click += new System.EventHandler(this.buttonCloseVerses_Click);
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.webBrowser1);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(0, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(174, 248);
			// 
			// webBrowser1
			// 
			this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.webBrowser1.Location = new System.Drawing.Point(0, 0);
			this.webBrowser1.Name = "webBrowser1";
			this.webBrowser1.Size = new System.Drawing.Size(174, 248);
			this.webBrowser1.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
			// 
			// imageListToolbar16
			// 
			this.imageListToolbar16.Images.Clear();
			this.imageListToolbar16.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource6"))));
			this.imageListToolbar16.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource7"))));
			this.imageListToolbar16.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource8"))));
			this.imageListToolbar16.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource9"))));
			this.imageListToolbar16.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource10"))));
			this.imageListToolbar16.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource11"))));
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi ;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.toolBar1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Menu = this.mainMenu1;
			this.Name = "Form1";
			this.Text = "PritaZa BibleQuote";
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyUp);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
#endregion

private void menuItemHelp_Click(object sender, System.EventArgs e)
		{
		  // A new help form is created on each call, the larger one when bVGA480 is set.
		  if (bVGA480) {
		        dialogHelp32 = new FormHelp32();
		  	dialogHelp32.ShowDialog();
		  } else {
		  	dialogHelp16 = new FormHelp16();
		  	dialogHelp16.ShowDialog();
		  }
		}

private void menuItemFav_Click(object sender, System.EventArgs e)
		{
			  // Runs the search dialog and acts on its result: Yes goes to the chosen book and
			  // chapter, Ignore runs a word search, anything else restores the book and chapter
			  // selected before the dialog opened.
			  if (dialogSearch.comboBoxBooks.SelectedIndex == -1) {
			  	dialogSearch.comboBoxBooks.SelectedIndex = 0; 
			  }
			  int nSelBookCached = dialogSearch.comboBoxBooks.SelectedIndex;
			  int nSelChapterCached = dialogSearch.comboBoxChapter.SelectedIndex;
			  DialogResult dRes = dialogSearch.ShowDialog();
			  if (dRes == DialogResult.Yes)
			  {
			  	// A missing chapter selection falls back to the first chapter; the result list is
			  	// cleared and hidden so it no longer sits beside unrelated text.
			  	if (dialogSearch.comboBoxChapter.SelectedIndex == -1) {
			  		dialogSearch.comboBoxChapter.SelectedIndex = 0; 
				}	
                          	listBoxVerses.Items.Clear();
				listBoxVerses.Visible = false;
	  			panel2.Visible = false;
				panel1.Visible = false;
			  	showQuote();
			  }
			  else if (dRes == DialogResult.Ignore)
			  {
			  	FindWordsAndFillVerseList(dialogSearch.textSearchWords.Text,listBoxVerses);
			        // Selecting the first result raises SelectedIndexChanged, which shows that
			        // verse; the label shows how many results were found.
			        if (listBoxVerses.Items.Count > 0)  {
			        	listBoxVerses.SelectedIndex = 0;
                   		        labelVersesCount.Text = Convert.ToString(listBoxVerses.Items.Count);
			        
			        } else {
                               		listBoxVerses.Items.Clear();
					listBoxVerses.Visible = false;
			        };
			  } 
			  else
			  {
				dialogSearch.comboBoxBooks.SelectedIndex = nSelBookCached;
				dialogSearch.comboBoxChapter.SelectedIndex = nSelChapterCached;  
			  }
		
		}
	}
}
