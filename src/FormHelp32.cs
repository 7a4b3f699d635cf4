/*
 * Fills the dialog with a read-only, vertically scrolling help text above an OK button that closes
 * it. The controls are protected so that FormHelp16, whose constructor runs after this one, can
 * shrink the font and sizes.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace TelviVex
{
	/// <summary>
	/// The help, laid out for a screen whose shorter side is at least 480 pixels. FormHelp16
	/// derives from it for the small screen, so the text stands here once.
	/// </summary>
	public class FormHelp32 : System.Windows.Forms.Form
	{
		protected System.Windows.Forms.TextBox textBoxHelp;
		protected System.Windows.Forms.Button buttonClose;

		public FormHelp32()
		{
			InitializeComponent();
		}

#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.textBoxHelp = new System.Windows.Forms.TextBox();
			this.buttonClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// textBoxHelp
			// 
			this.textBoxHelp.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxHelp.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.textBoxHelp.Multiline = true;
			this.textBoxHelp.Name = "textBoxHelp";
			this.textBoxHelp.ReadOnly = true;
			this.textBoxHelp.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxHelp.TabIndex = 1;
			this.textBoxHelp.Text =
				"Пункт меню с книгой и главой (например, «Быт.1») открывает выбор книги и главы и поиск слов. " +
				"«Показать» выводит выбранную главу, «Найти» ищет введенные слова, «Отмена» оставляет прежнее. " +
				"Без отметки «Слова целиком» каждое слово ищется как начало слова, слово со * на конце - всегда. " +
				"Несколько слов ищутся вместе в одном стихе.\r\n\r\n" +
				"Кнопки панели по порядку:\r\n" +
				"- поиск;\r\n" +
				"- развернуть главу целиком или свернуть к одному стиху;\r\n" +
				"- предыдущий стих (в развернутой главе - предыдущая глава);\r\n" +
				"- следующий стих (в развернутой главе - следующая глава);\r\n" +
				"- вверх: предыдущий найденный стих, страница вверх;\r\n" +
				"- вниз: следующий найденный стих, страница вниз.\r\n\r\n" +
				"Стрелки вверх и вниз выбирают найденные стихи, стрелки влево и вправо листают, " +
				"пока список найденных стихов закрыт. Кнопка «x» закрывает список.\r\n\r\n" +
				"Меню «^»: «Настройки» - размеры шрифтов и показ главы сразу при выборе; " +
				"«Справка» - эта справка; «Выход» - закрыть программу.";
			// 
			// buttonClose
			// 
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonClose.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(480, 36);
			this.buttonClose.TabIndex = 0;
			this.buttonClose.Text = "OK";
			// 
			// FormHelp32
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(480, 536);
			this.Controls.Add(this.textBoxHelp);
			this.Controls.Add(this.buttonClose);
			this.Name = "FormHelp32";
			this.Text = "Справка";
			this.ResumeLayout(false);

		}
#endregion
	}
}
