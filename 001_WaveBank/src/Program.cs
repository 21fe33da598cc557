namespace WaveBank
{
    using System;
    using System.Windows.Forms;

    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            System.Diagnostics.Process currentProcess = System.Diagnostics.Process.GetCurrentProcess();
            // The result includes this process, so a count above 1 means another copy is running.
            System.Diagnostics.Process[] copies = System.Diagnostics.Process.GetProcessesByName(currentProcess.ProcessName);
            // This is checked only if no second copy is found. If both are running, pattern 1 is
            // shown.
            System.Diagnostics.Process[] talvabexProcesses = System.Diagnostics.Process.GetProcessesByName("Talvabex");

            if (copies.Length > 1)
            {
                System.Windows.Forms.Application.Run(new FormMultiInstance(1) );
                // Returning here means the main form never opens.
                return;
            }
            else if (talvabexProcesses.Length > 0)
            {
                System.Windows.Forms.Application.Run(new FormMultiInstance(2));
                return;
            }


            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Application.Run(new FormMain());
        }

        /// <summary>
        /// Hands a document or web address to the desktop. Mono on Linux does not pass documents
        /// on to xdg-open itself, so there the program starts xdg-open with it.
        /// </summary>
        internal static void startDocument(string path)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix && (System.IO.File.Exists(path) || path.StartsWith("http")))
            {
                System.Diagnostics.Process.Start("xdg-open", "\"" + path + "\"");
            }
            else
            {
                System.Diagnostics.Process.Start(path);
            }
        }
    }
}
