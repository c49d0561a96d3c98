using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace SeldeVia
{
	/// <summary>
	/// Utility class which wraps external methods from user32.dll to make api calls to work with window messages
	/// </summary>
	public static class WindowMessages
	{
		#region API
		[DllImport("user32.dll")]
		private static extern IntPtr SendMessage(IntPtr
		hWnd, int wMsg, IntPtr wParam, IntPtr lParam);
		[DllImport("user32.dll", SetLastError = true)]
		private static extern IntPtr FindWindow(string lpClassName, string
		 lpWindowName);

		[DllImport("user32.dll")]
		private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

		[DllImport("user32.dll")]
		private static extern int SetWindowLong(IntPtr hWnd, int
		 nIndex, int dwNewLong);

		[DllImport("user32.dll")]
		private static extern UInt32 keybd_event(byte bVk, byte bScan, Int32
			dwFlags, Int32 dwExtraInfo);

		[DllImport("user32.dll", EntryPoint = "ShowWindow")]
		private static extern bool NativeShowWindow(IntPtr hWnd, int nCmdShow);

		#endregion

		#region helper methods
		/// <summary>
		/// Synthesizes a press and release of the Down arrow, delivered to whichever window has
		/// keyboard focus.
		/// </summary>
		public static void KeyDown()
		{
			keybd_event(VK_DOWN, 0, KEYEVENTF_EXTENDEDKEY, 0);
			keybd_event(VK_DOWN, 0, KEYEVENTF_KEYUP, 0);
		}

		public static void KeyUp()
		{
			keybd_event(VK_UP, 0, KEYEVENTF_EXTENDEDKEY, 0);
			keybd_event(VK_UP, 0, KEYEVENTF_KEYUP, 0);
		}

		/// <summary>
		/// Suspends painting for the target control. Do NOT forget to call ResumeDrawing!
		/// </summary>
		/// <param Name="win">target control</param>
		public static void SuspendDrawing(this IWin32Window win)
		{
			// Every call must be paired with ResumeDrawing, or the control never repaints again.
			SendMessage(win.Handle, WM_SETREDRAW, (IntPtr)0, (IntPtr)0);
		}

		/// <summary>
		/// Resumes painting for the target control. Intended to be called following a call to SuspendDrawing()
		/// </summary>
		/// <param Name="win">Target control</param>
		public static void ResumeDrawing(this IWin32Window win)
		{
			// Turning redraw back on does not repaint by itself, so callers usually invalidate or
			// refresh afterwards.
			SendMessage(win.Handle, WM_SETREDRAW, (IntPtr)1, (IntPtr)0);
		}


		public static void HideWindow(this IWin32Window win)
		{
			NativeShowWindow(win.Handle, SW_HIDE);
		}

		public static void ShowWindow(this IWin32Window win)
		{
			NativeShowWindow(win.Handle, SW_SHOW);
		}

		/// <summary>
		/// Closes system message box if exists
		/// </summary>
		public static void CloseMessageBox()
		{
			// Matches the first top-level window with the standard dialog class, whichever process
			// owns it. When none exists the handle is zero and the message goes nowhere.
			IntPtr hWnd = FindWindow("#32770", null);
			SendMessage(hWnd, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
		}
		/// <summary>
		/// Enables or disables the target window by setting its native window style.
		/// </summary>
		/// <param Name="win">target control</param>
		public static void SetNativeEnabled(this IWin32Window win, bool enabled)
		{
			// Clears WS_DISABLED, then sets it again only when disabling; all other style bits are
			// kept. The managed Enabled property is not updated.
			SetWindowLong(win.Handle, GWL_STYLE,
			 (GetWindowLong(win.Handle, GWL_STYLE) & ~WS_DISABLED) |
			 (enabled ? 0 : WS_DISABLED));
		}

		public static short HiWord(this Int32 Number)
		{
			// For 0x00020005 this gives 2. The signed cast turns a high word of 0xFFFF into -1,
			// whereas the unsigned overload gives 65535.
			return (short)((Number >> 16) & 0xffff);
		}
		public static UInt16 HiWord(this UInt32 Number)
		{
			return (UInt16)((Number >> 16) & 0xffff);
		}
		public static short LoWord(this Int32 Number)
		{
			return (short)(Number & 0xffff);
		}
		public static UInt16 LoWord(this UInt32 Number)
		{
			return (UInt16)(Number & 0xffff);
		}

		/// <summary>
		/// Returns column indices in left-to-right display order, e.g. {2, 0, 1} after column 2 is
		/// dragged to the front. Returns null when the message fails; the native buffer is freed on
		/// both paths.
		/// </summary>
		public static Int32[] GetColumnOrder(this ListView listView)
		{
			IntPtr lvColumns = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Int32)) * listView.Columns.Count);
			IntPtr res = SendMessage(listView.Handle, LVM_GETCOLUMNORDERARRAY, new IntPtr(listView.Columns.Count), lvColumns);
			if (res.ToInt32() == 0)
			{
				Marshal.FreeHGlobal(lvColumns);
				return null;
			}

			Int32[] orders = new int[listView.Columns.Count];
			Marshal.Copy(lvColumns, orders, 0, listView.Columns.Count);
			Marshal.FreeHGlobal(lvColumns);
			return orders;
		}

		/// <summary>
		/// Returns 1 or 2 for the X button released, taken from the high word of wParam; any other
		/// message gives 0.
		/// </summary>
		public static int CheckNavigation(ref Message m)	// On browser: mousewheel 3 buttons on the side of mouse
		{
			Int32 buttonId = 0;
			if (WM_XBUTTONUP == m.Msg)
			{	// NavigationNavigation buttons
				Int16 ButtonId = WindowMessages.HiWord(m.WParam.ToInt32());
				switch (ButtonId)
				{
					case XBUTTON1:
					case XBUTTON2:
					buttonId = ButtonId;
					break;
				}
			}
			return buttonId;
		}
		#endregion
		#region Constants

		const byte VK_UP = 0x26; //Direction Up
		const byte VK_DOWN = 0x28; //Direction Down

		const int KEYEVENTF_EXTENDEDKEY = 1;
		const int KEYEVENTF_KEYUP = 2;

		const int WM_SETREDRAW = 0x000B;
		const int WM_CLOSE = 0x0010;
		const int WM_SHOWWINDOW = 0x0018;
		const int WM_XBUTTONUP = 0x020C;
		const int XBUTTON1 = 0x0001;
		const int XBUTTON2 = 0x0002;

		const int LVM_FIRST = 0x1000;
		const int LVM_GETCOLUMNORDERARRAY = LVM_FIRST + 59;

		const int GWL_STYLE = -16;
		const int WS_DISABLED = 0x08000000;

		const int SW_HIDE = 0;
		const int SW_SHOW = 5;

		#endregion
	}
}
