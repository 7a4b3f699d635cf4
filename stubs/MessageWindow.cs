// Stand-in for Windows CE's own library, Microsoft.WindowsCE.Forms, which can't be had off the
// device. It holds only what Form1 calls: Message.Create and MessageWindow.PostMessage.
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Microsoft.WindowsCE.Forms
{
	public struct Message
	{
		public IntPtr HWnd;
		public int Msg;
		public IntPtr WParam;
		public IntPtr LParam;

		public static Message Create(IntPtr hWnd, int msg, IntPtr wparam, IntPtr lparam)
		{
			Message m = new Message();
			m.HWnd = hWnd;
			m.Msg = msg;
			m.WParam = wparam;
			m.LParam = lparam;
			return m;
		}
	}

	public class MessageWindow
	{
		private static MethodInfo miWndProc = typeof(Control).GetMethod("WndProc",
			BindingFlags.Instance | BindingFlags.NonPublic);

		/// <summary>
		/// Finds the Windows Forms control that owns the handle and hands it the message later, on
		/// the control's own thread, through its WndProc; false when no control owns the handle.
		/// </summary>
		public static bool PostMessage(ref Message m)
		{
			Control ctrl = Control.FromHandle(m.HWnd);
			if (ctrl == null)
				return false;
			object[] aArgs = new object[] {
				System.Windows.Forms.Message.Create(m.HWnd, m.Msg, m.WParam, m.LParam) };
			ctrl.BeginInvoke((MethodInvoker)delegate { miWndProc.Invoke(ctrl, aArgs); });
			return true;
		}
	}
}
