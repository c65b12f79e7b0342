/*
 * Starts the Windows Forms application on a single-threaded apartment thread, then runs FrmMain's
 * message loop until that window closes.
 */
using System;
using System.Windows.Forms;
using cn.edu.allarel.obvavel.iot.form;

namespace cn.edu.allarel.obvavel.iot
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // This must come before any window is created, or Windows Forms throws
            // InvalidOperationException.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmMain());
        }
    }
}
