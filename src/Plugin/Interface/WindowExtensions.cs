/*
 * Win32 interop helpers that strip standard chrome from a WPF window through its native handle.
 * PrepareDialogWindow clears the minimize and maximize style bits and then removes the icon. Both
 * steps read the handle from WindowInteropHelper, so they are called from Loaded, once the handle
 * exists.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace TFlex.Gears.Plugin.Interface
{
    internal static class WindowExtensions
    {
        private const int GWL_EXSTYLE = -20;
        private const int WS_EX_DLGMODALFRAME = 0x0001;
        [DllImport("user32.dll")]
        internal static extern int SetWindowLong(IntPtr hwnd, int index, int value);

        [DllImport("user32.dll")]
        internal static extern int GetWindowLong(IntPtr hwnd, int index);

        private const int SWP_NOSIZE = 0x0001;
        private const int SWP_NOMOVE = 0x0002;
        private const int SWP_NOZORDER = 0x0004;
        private const int SWP_FRAMECHANGED = 0x0020;
        [DllImport("user32.dll")]
        private static extern bool SetWindowPos(IntPtr hwnd, 
            IntPtr hwndInsertAfter, int x, int y, int width, 
            int height, uint flags);

        private const uint WM_SETICON = 0x0080;
        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hwnd, uint msg, 
            IntPtr wParam, IntPtr lParam);

        internal static void PrepareDialogWindow(this Window window)
        {
            HideMinimizeAndMaximizeButtons(window);
            RemoveIcon(window);
        }

        /// <summary>
        /// Убирает иконку с окна, вместе с ней ALT+TAB.
        /// </summary>
        public static void RemoveIcon(Window window)
        {
            var hwnd = new WindowInteropHelper(window).Handle;
            var wstyle = GetWindowLong(hwnd, GWL_EXSTYLE);
            SetWindowLong(hwnd, GWL_EXSTYLE, wstyle | WS_EX_DLGMODALFRAME);
            // The style change alone is not redrawn. SWP_FRAMECHANGED forces the frame to be
            // recalculated, and the NOSIZE, NOMOVE and NOZORDER flags make the zero position and
            // size arguments ignored.
            SetWindowPos(hwnd, IntPtr.Zero, 0, 0, 0, 0, 
                SWP_FRAMECHANGED | SWP_NOSIZE | SWP_NOMOVE | SWP_NOZORDER);

            // WM_SETICON selects its icon slot by wParam. A null icon is sent for wParam 1 here
            // and for wParam 0 below, so both slots are emptied.
            SendMessage(hwnd, WM_SETICON, new IntPtr(1), IntPtr.Zero);

            SendMessage(hwnd, WM_SETICON, IntPtr.Zero, IntPtr.Zero);
        }

        private static void HideMinimizeAndMaximizeButtons(Window window)
        {
            var hwnd = new WindowInteropHelper(window).Handle;
            // Reads style index -16, a different slot from the GWL_EXSTYLE value used in
            // RemoveIcon.
            var currentStyle = GetWindowLong(hwnd, -16);
            // Each constant is the complement of a single bit. ANDing both into the style clears
            // just those two bits and keeps every other bit.
            const long whereHideMinimize = ~0x00020000;
            const long whereHideMaximize = ~0x00010000;

            SetWindowLong(hwnd, -16, (int)(currentStyle & whereHideMinimize & whereHideMaximize));
        }
    }
}
