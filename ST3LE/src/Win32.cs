/*
 * Gives managed code the message numbers, native layouts and user32 entry points it needs to
 * handle painting and scroll messages itself.
 */
using System;
using System.Runtime.InteropServices;

namespace ST3LE
{
    /// <summary>The user32 messages, structures and paint calls that TreeViewExt uses.</summary>
    public static class Win32
    {
        public const int WM_PAINT = 0x000F;
        public const int WM_ERASEBKGND = 0x0014;
        public const int WM_HSCROLL = 0x0114;
        public const int WM_VSCROLL = 0x0115;

        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        /// <summary>
        /// Sequential layout keeps the fields in declared order, so a struct passed by ref matches
        /// the native PAINTSTRUCT.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct PAINTSTRUCT
        {
            public IntPtr hdc;
            public int fErase;
            public RECT rcPaint;
            public int fRestore;
            public int fIncUpdate;
            /// <summary>
            /// ByValArray inlines exactly 32 bytes, making the marshalled struct the size user32
            /// expects.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] rgbReserved;
        }

        [DllImport("user32.dll")]
        public static extern int GetUpdateRect(IntPtr hWnd, ref RECT rect, bool erase);

        /// <summary>
        /// Pair each BeginPaint with an EndPaint given the same PAINTSTRUCT.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr BeginPaint(IntPtr hWnd, ref PAINTSTRUCT paint);

        [DllImport("user32.dll")]
        public static extern bool EndPaint(IntPtr hWnd, ref PAINTSTRUCT paint);
    }
}
