using System;
using System.Windows.Forms;
namespace NorraRo.Tests
{
    public static class DebugHook
    {
        static bool on;
        public static void On()
        {
            if (on) return; on = true;
            Application.ThreadException += (a, b) => System.IO.File.AppendAllText("/tmp/g7/exc.txt", DateTime.Now + " " + b.Exception + "\n\n");
        }
    }
}
