/*
 * Offers two font-size spinners, each with a sample the owner renders, an auto-display check box
 * and an OK button that Enter also presses. The controls are public so the owner sets and reads
 * them directly.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace TelviVex
{
	/// <summary>
	/// The options: the main text size, the found list's text size and auto display. Form1 fills
	/// both samples before it shows the dialog and reads the values when it closes.
	/// </summary>
	public class FormOptions : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelFontSizeMain;
		/// <summary>
		/// Value accepts only 6 to 30 here and 5 to 20 for the list size; setting a value outside
		/// the range throws ArgumentOutOfRangeException.
		/// </summary>
		public System.Windows.Forms.NumericUpDown numericFontSizeMain;
		public System.Windows.Forms.WebBrowser webBrowserSample;
		private System.Windows.Forms.Label labelFontSize2;
		public System.Windows.Forms.NumericUpDown numericFontSize2;
		public System.Windows.Forms.ListBox listBoxVersesSample;
		public System.Windows.Forms.CheckBox checkBoxAutoDisplay;
		private System.Windows.Forms.Button buttonOK;

		public FormOptions()
		{
			InitializeComponent();
		}

#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.labelFontSizeMain = new System.Windows.Forms.Label();
			this.numericFontSizeMain = new System.Windows.Forms.NumericUpDown();
			this.webBrowserSample = new System.Windows.Forms.WebBrowser();
			this.labelFontSize2 = new System.Windows.Forms.Label();
			this.numericFontSize2 = new System.Windows.Forms.NumericUpDown();
			this.listBoxVersesSample = new System.Windows.Forms.ListBox();
			this.checkBoxAutoDisplay = new System.Windows.Forms.CheckBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelFontSizeMain
			// 
			this.labelFontSizeMain.Location = new System.Drawing.Point(4, 6);
			this.labelFontSizeMain.Name = "labelFontSizeMain";
			this.labelFontSizeMain.Size = new System.Drawing.Size(160, 20);
			this.labelFontSizeMain.Text = "Основной шрифт";
			// 
			// numericFontSizeMain
			// 
			this.numericFontSizeMain.Location = new System.Drawing.Point(176, 4);
			this.numericFontSizeMain.Maximum = new decimal(30);
			this.numericFontSizeMain.Minimum = new decimal(6);
			this.numericFontSizeMain.Name = "numericFontSizeMain";
			this.numericFontSizeMain.Size = new System.Drawing.Size(60, 22);
			this.numericFontSizeMain.TabIndex = 0;
			this.numericFontSizeMain.Value = new decimal(10);
			// 
			// webBrowserSample
			// 
			this.webBrowserSample.Location = new System.Drawing.Point(4, 30);
			this.webBrowserSample.Name = "webBrowserSample";
			this.webBrowserSample.Size = new System.Drawing.Size(232, 50);
			// 
			// labelFontSize2
			// 
			this.labelFontSize2.Location = new System.Drawing.Point(4, 88);
			this.labelFontSize2.Name = "labelFontSize2";
			this.labelFontSize2.Size = new System.Drawing.Size(160, 20);
			this.labelFontSize2.Text = "Шрифт списка стихов";
			// 
			// numericFontSize2
			// 
			this.numericFontSize2.Location = new System.Drawing.Point(176, 86);
			this.numericFontSize2.Maximum = new decimal(20);
			this.numericFontSize2.Minimum = new decimal(5);
			this.numericFontSize2.Name = "numericFontSize2";
			this.numericFontSize2.Size = new System.Drawing.Size(60, 22);
			this.numericFontSize2.TabIndex = 1;
			this.numericFontSize2.Value = new decimal(6);
			// 
			// listBoxVersesSample
			// 
			this.listBoxVersesSample.Font = new System.Drawing.Font("Tahoma", 6F, System.Drawing.FontStyle.Regular);
			this.listBoxVersesSample.Items.Add("Быт.1:1");
			this.listBoxVersesSample.Items.Add("Быт.1:2");
			this.listBoxVersesSample.Location = new System.Drawing.Point(4, 112);
			this.listBoxVersesSample.Name = "listBoxVersesSample";
			this.listBoxVersesSample.Size = new System.Drawing.Size(232, 44);
			this.listBoxVersesSample.TabIndex = 2;
			// 
			// checkBoxAutoDisplay
			// 
			this.checkBoxAutoDisplay.Location = new System.Drawing.Point(4, 160);
			this.checkBoxAutoDisplay.Name = "checkBoxAutoDisplay";
			this.checkBoxAutoDisplay.Size = new System.Drawing.Size(232, 20);
			this.checkBoxAutoDisplay.TabIndex = 3;
			this.checkBoxAutoDisplay.Text = "Показывать главу сразу";
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(162, 186);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(74, 24);
			this.buttonOK.TabIndex = 4;
			this.buttonOK.Text = "OK";
			// 
			// FormOptions
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 214);
			this.Controls.Add(this.labelFontSizeMain);
			this.Controls.Add(this.numericFontSizeMain);
			this.Controls.Add(this.webBrowserSample);
			this.Controls.Add(this.labelFontSize2);
			this.Controls.Add(this.numericFontSize2);
			this.Controls.Add(this.listBoxVersesSample);
			this.Controls.Add(this.checkBoxAutoDisplay);
			this.Controls.Add(this.buttonOK);
			this.Name = "FormOptions";
			this.Text = "Настройки";
			this.ResumeLayout(false);

		}
#endregion
	}
}
