using System;
using System.Windows.Forms;
namespace TorriTor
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
            // Must run before any window is created. Windows Forms throws once a control exists.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new NorteViaCardReaderForm());
        }
    }
}
