// Stands in for user32.dll's PostMessage, with which the on-screen keypads post a key (WM_KEYDOWN)
// to their text box. On Windows it is the real call; Mono has no user32, so there the same
// message goes into the window's queue through Mono's WinForms driver (XplatUI).
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Stubs
{
    public static class User32
    {
        [DllImport("user32.dll", EntryPoint = "PostMessage", CharSet = CharSet.Unicode)]
        private static extern IntPtr WinPostMessage(IntPtr hwnd, int wMsg, IntPtr wParam, IntPtr lParam);

        public static IntPtr PostMessage(IntPtr hwnd, int wMsg, IntPtr wParam, IntPtr lParam)
        {
            if (Environment.OSVersion.Platform != PlatformID.Unix) return WinPostMessage(hwnd, wMsg, wParam, lParam);
            Assembly forms = typeof(Control).Assembly;
            Type msg = forms.GetType("System.Windows.Forms.Msg");
            MethodInfo post = forms.GetType("System.Windows.Forms.XplatUI").GetMethod("PostMessage", BindingFlags.Static | BindingFlags.NonPublic,
                null, new Type[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null);
            return (bool)post.Invoke(null, new object[] { hwnd, Enum.ToObject(msg, wMsg), wParam, lParam }) ? new IntPtr(1) : IntPtr.Zero;
        }
    }
}
