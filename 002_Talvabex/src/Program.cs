/*
 * Starts the application, but shows FormMultiInstance instead of FormMain when another process
 * with this program's name, or a process named WaveBank, is already running.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace Talvabex
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {

            Process currentPrs = Process.GetCurrentProcess();
            Process[] prc = Process.GetProcessesByName(currentPrs.ProcessName);
            Process[] wav = Process.GetProcessesByName("WaveBank");
            // prc includes the current process, so a length above 1 means another copy is running.
            // That check comes first and gives code 1 before the WaveBank check gives code 2.
            if (prc.Length > 1)
            {
                Application.Run(new FormMultiInstance(1));
            }
            else if(wav.Length > 0)
            {
                Application.Run(new FormMultiInstance(2));
            }
            else  // 無ければメイン画面表示
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new FormMain());
            }
 
        }
    
     }
}
