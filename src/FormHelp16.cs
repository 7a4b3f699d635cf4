using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace TelviVex
{
	/// <summary>
	/// The help of FormHelp32, laid out for a screen whose shorter side is under 480 pixels.
	/// </summary>
	public class FormHelp16 : FormHelp32
	{
		public FormHelp16()
		{
			InitializeComponent();
		}

#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// textBoxHelp
			// 
			this.textBoxHelp.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			// 
			// buttonClose
			// 
			this.buttonClose.Size = new System.Drawing.Size(240, 24);
			// 
			// FormHelp16
			// 
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Name = "FormHelp16";
			this.ResumeLayout(false);

		}
#endregion
	}
}
