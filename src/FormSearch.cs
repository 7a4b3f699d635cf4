/*
 * Holds the reading position for its owner: the book and chapter selections, the verse shown and
 * the chapter's verse count from aVersesIndex. Picking a book rebuilds the chapter list with
 * nothing selected. Picking a chapter recomputes nVerseMax and returns to the whole chapter; with
 * auto display on, it also closes the open dialog. These values persist between showings of one
 * instance.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace TelviVex
{
	/// <summary>
	/// Chooses the book and chapter and takes the words to search. Yes shows the chosen chapter,
	/// Ignore searches the words, Cancel leaves both as they were.
	/// </summary>
	public class FormSearch : System.Windows.Forms.Form
	{
		public System.Windows.Forms.ComboBox comboBoxBooks;
		public System.Windows.Forms.ComboBox comboBoxChapter;
		public System.Windows.Forms.TextBox textSearchWords;
		public System.Windows.Forms.CheckBox checkBoxWholeWords;
		private System.Windows.Forms.Button buttonShow;
		private System.Windows.Forms.Button buttonSearch;
		private System.Windows.Forms.Button buttonCancel;

		// The 0-based verse shown, or -1 for the whole chapter.
		public int nCurVerse = -1;
		public int nVerseMax = 0;
		// While on, a chapter picked in the open dialog closes it with Yes.
		public bool bAutoDisplayOption = false;
		public Index_Collection aVersesIndex;
		public Index_Collection aWordsIndex;

		public FormSearch()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Selects book 1 and chapter 1; aVersesIndex must be set before.
		/// </summary>
		public void InitializeSelectedIndex()
		{
			// Book first, because its handler fills the chapter list that the next line selects
			// from.
			comboBoxBooks.SelectedIndex = 0;
			comboBoxChapter.SelectedIndex = 0;
		}

		/// <summary>
		/// The chapters of the book, read from its table in aVersesIndex, with none selected.
		/// </summary>
		private void comboBoxBooks_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Two lookups: entry SelectedIndex+1 gives where the book's table starts, and that
			// table's first entry is its chapter count. For Товит, index 76, entry 77 is read, and
			// the tests expect 2 chapters.
			int nMaxChapter = aVersesIndex[aVersesIndex[comboBoxBooks.SelectedIndex + 1]];
			comboBoxChapter.Items.Clear();
			for (int nChapter = 1; nChapter <= nMaxChapter; nChapter++)
			{
				comboBoxChapter.Items.Add(Convert.ToString(nChapter));
			}
		}

		private void comboBoxChapter_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (comboBoxChapter.SelectedIndex == -1)
				return;
			int nStartBook = aVersesIndex[comboBoxBooks.SelectedIndex + 1];
			int nStartChapter = aVersesIndex[nStartBook + comboBoxChapter.SelectedIndex + 1];
			// The tests expect 13 for Быт.1, whose verses run 1 to 13.
			nVerseMax = aVersesIndex[nStartChapter] - 1;
			nCurVerse = -1;
			// Only the user's choice in the open dialog closes it, not Form1's steps.
			if (bAutoDisplayOption && this.Visible)
				this.DialogResult = DialogResult.Yes;
		}

#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.comboBoxBooks = new System.Windows.Forms.ComboBox();
			this.comboBoxChapter = new System.Windows.Forms.ComboBox();
			this.textSearchWords = new System.Windows.Forms.TextBox();
			this.checkBoxWholeWords = new System.Windows.Forms.CheckBox();
			this.buttonShow = new System.Windows.Forms.Button();
			this.buttonSearch = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// comboBoxBooks
			// 
			this.comboBoxBooks.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxBooks.Items.AddRange(new object[] {
				"Бытие", "Исход", "Левит", "Числа", "Второзаконие", "Иисус Навин", "Судьи", "Руфь",
				"1 Царств", "2 Царств", "3 Царств", "4 Царств", "1 Паралипоменон", "2 Паралипоменон",
				"Ездра", "Неемия", "Есфирь", "Иов", "Псалтирь", "Притчи", "Екклесиаст", "Песнь песней",
				"Исаия", "Иеремия", "Плач Иеремии", "Иезекииль", "Даниил", "Осия", "Иоиль", "Амос",
				"Авдий", "Иона", "Михей", "Наум", "Аввакум", "Софония", "Аггей", "Захария", "Малахия",
				"От Матфея", "От Марка", "От Луки", "От Иоанна", "Деяния", "Иакова", "1 Петра",
				"2 Петра", "1 Иоанна", "2 Иоанна", "3 Иоанна", "Иуды", "Римлянам", "1 Коринфянам",
				"2 Коринфянам", "Галатам", "Ефесянам", "Филиппийцам", "Колоссянам",
				"1 Фессалоникийцам", "2 Фессалоникийцам", "1 Тимофею", "2 Тимофею", "Титу",
				"Филимону", "Евреям", "Откровение", "1 Маккавейская", "2 Маккавейская",
				"3 Маккавейская", "Варух", "2 Ездры", "3 Ездры", "Иудифь", "Послание Иеремии",
				"Премудрость Соломона", "Сирах", "Товит"});
			this.comboBoxBooks.Location = new System.Drawing.Point(4, 4);
			this.comboBoxBooks.Name = "comboBoxBooks";
			this.comboBoxBooks.Size = new System.Drawing.Size(164, 22);
			this.comboBoxBooks.TabIndex = 0;
			this.comboBoxBooks.SelectedIndexChanged += new System.EventHandler(this.comboBoxBooks_SelectedIndexChanged);
			// 
			// comboBoxChapter
			// 
			this.comboBoxChapter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxChapter.Location = new System.Drawing.Point(172, 4);
			this.comboBoxChapter.Name = "comboBoxChapter";
			this.comboBoxChapter.Size = new System.Drawing.Size(64, 22);
			this.comboBoxChapter.TabIndex = 1;
			this.comboBoxChapter.SelectedIndexChanged += new System.EventHandler(this.comboBoxChapter_SelectedIndexChanged);
			// 
			// textSearchWords
			// 
			this.textSearchWords.Location = new System.Drawing.Point(4, 34);
			this.textSearchWords.Name = "textSearchWords";
			this.textSearchWords.Size = new System.Drawing.Size(232, 21);
			this.textSearchWords.TabIndex = 2;
			// 
			// checkBoxWholeWords
			// 
			this.checkBoxWholeWords.Location = new System.Drawing.Point(4, 60);
			this.checkBoxWholeWords.Name = "checkBoxWholeWords";
			this.checkBoxWholeWords.Size = new System.Drawing.Size(232, 20);
			this.checkBoxWholeWords.TabIndex = 3;
			this.checkBoxWholeWords.Text = "Слова целиком";
			// 
			// buttonShow
			// 
			this.buttonShow.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.buttonShow.Location = new System.Drawing.Point(4, 86);
			this.buttonShow.Name = "buttonShow";
			this.buttonShow.Size = new System.Drawing.Size(74, 24);
			this.buttonShow.TabIndex = 4;
			this.buttonShow.Text = "Показать";
			// 
			// buttonSearch
			// 
			this.buttonSearch.DialogResult = System.Windows.Forms.DialogResult.Ignore;
			this.buttonSearch.Location = new System.Drawing.Point(83, 86);
			this.buttonSearch.Name = "buttonSearch";
			this.buttonSearch.Size = new System.Drawing.Size(74, 24);
			this.buttonSearch.TabIndex = 5;
			this.buttonSearch.Text = "Найти";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(162, 86);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(74, 24);
			this.buttonCancel.TabIndex = 6;
			this.buttonCancel.Text = "Отмена";
			// 
			// FormSearch
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(240, 114);
			this.Controls.Add(this.comboBoxBooks);
			this.Controls.Add(this.comboBoxChapter);
			this.Controls.Add(this.textSearchWords);
			this.Controls.Add(this.checkBoxWholeWords);
			this.Controls.Add(this.buttonShow);
			this.Controls.Add(this.buttonSearch);
			this.Controls.Add(this.buttonCancel);
			this.Name = "FormSearch";
			this.Text = "Глава и поиск";
			this.ResumeLayout(false);

		}
#endregion
	}
}
