/*
 * Exposes user32 SendMessage through P/Invoke, passing both message parameters as int.
 */
using System;
using System.Runtime.InteropServices;

public class NativeMethods
{
    [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
    public static extern IntPtr SendMessage(IntPtr windowHandle, int msg, int wp, int lp);
}
