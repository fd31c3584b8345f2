using System;
using System.Runtime.InteropServices;

namespace amp {
    /// <summary>
    /// P/Invoke declarations for user32 functions that handle windows, focus and the clipboard
    /// viewer chain.
    /// </summary>
    public static class win32 {
        // Messages
        public enum Msg {
            /// <summary>
            /// These are the Windows message identifiers. SendMessage takes a uint, so a value has
            /// to be cast before it is sent.
            /// </summary>
            WM_NULL = 0x0000,
            WM_CREATE = 0x0001,
            WM_DESTROY = 0x0002,
            WM_ENABLE = 0x000A,
            WM_PAINT = 0x000F,
            WM_CLOSE = 0x0010,
            WM_QUIT = 0x0012,
            WM_ERASEBKGND = 0x0014,
            WM_COPYDATA = 0x004A, // 74
            WM_NOTIFY = 0x004E,   // 78
            WM_KEYDOWN = 0x0100,
            WM_KEYUP = 0x0101,
            WM_CHAR = 0x0102,
            WM_COMMAND = 0x0111,
            WM_TIMER = 0x0113, // 275
            WM_MOUSEMOVE = 0x0200,  // AKA 512
            WM_LBUTTONDOWN = 0x0201,  // AKA 513
            WM_LBUTTONUP = 0x0202,  // AKA 514
            WM_LBUTTONDBLCLK = 0x0203,  // AKA 515
            WM_RBUTTONDOWN = 0x0204,  // AKA 516
            WM_RBUTTONUP = 0x0205,  // AKA 517
            WM_RBUTTONDBLCLK = 0x0206,  // AKA 518
            WM_MBUTTONDOWN = 0x0207,  // AKA 519
            WM_MBUTTONUP = 0x0208,  // AKA 520
            WM_MBUTTONDBLCLK = 0x0209,  // AKA 521
            WM_MOUSEWHEEL = 0x020A,  // AKA 522
            WM_DROPFILES = 0x0233,  // AKA 563
            WM_MOUSEHOVER = 0x02A1,  // AKA 673
            WM_MOUSELEAVE = 0x02A3,  // AKA 675
            WM_CUT = 0x0300,  // 768
            WM_COPY = 0x0301,
            WM_PASTE = 0x0302,
            WM_CLEAR = 0x0303,
            WM_UNDO = 0x0304,
            /// <summary>
            /// WM_DRAWCLIPBOARD reaches viewers when the clipboard contents change.
            /// WM_CHANGECBCHAIN arrives when a window leaves the chain. Both must be passed on to
            /// the next viewer.
            /// </summary>
            WM_DESTROYCLIPBOARD = 0x0307, // 775
            WM_DRAWCLIPBOARD = 0x0308, // 776
            WM_CHANGECBCHAIN = 0x030D, // 781
            /// <summary>
            /// Identifiers from WM_USER upward are free for an application's own messages.
            /// </summary>
            WM_USER = 0x0400  // 1024
        };
        // ShowWindow() Commands
        public enum nCmdShow {
            /// <summary>
            /// ShowWindow takes an int, so these values are cast before the call.
            /// </summary>
            SW_HIDE = 0,
            SW_SHOWNORMAL = 1,
            SW_SHOWMINIMIZED = 2,
            SW_SHOWMAXIMIZED = 3,
            SW_SHOWNOACTIVATE = 4,
            SW_SHOW = 5,
            SW_MINIMIZE = 6,
            SW_SHOWMINNOACTIVE = 7,
            SW_SHOWNA = 8,
            SW_RESTORE = 9,
            SW_SHOWDEFAULT = 10,
            SW_FORCEMINIMIZE = 11
        }; // nCmdShow

        /// <summary>
        /// Finds a window!
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr FindWindow(IntPtr IntPtrZero, string WindowName);

        /// <summary>
        /// This may return IntPtr.Zero when no window has the foreground.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr GetForegroundWindow();

        /// <summary>
        /// Activate the window.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Add a window to the end of the clip-board chain.
        /// </summary>
        [DllImport("User32.dll")]
        public static extern IntPtr SetClipboardViewer(IntPtr hWndNewViewer);

        /// <summary>
        /// Removes a window from the clip-board chain.
        /// </summary>
        [DllImport("User32.dll")]
        public static extern bool ChangeClipboardChain(IntPtr hWndRemove, IntPtr hWndNewNext);

        /// <summary>
        /// Sets the specified window's show state.
        /// </summary>
        /// <param name="hWnd">HANDLE hWnd, // handle to window</param>
        /// <param name="nCmdShow">int nCmdShow // show state)</param>
        [DllImport("user32")]
        public static extern int ShowWindow(IntPtr hWnd,
                                            int nCmdShow);

        /// <summary>
        /// Sends a message to a window.
        /// </summary>
        /// <param name="hWnd">the destination window</param>
        /// <param name="Msg">the Message</param>
        /// <param name="wParam">the first parameter for the message</param>
        /// <param name="lParam">the second parameter</param>
        /// <returns>return value depends on the sent message</returns>
        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd,
                                                uint Msg,
                                                IntPtr wParam,
                                                IntPtr lParam);
    }
}
