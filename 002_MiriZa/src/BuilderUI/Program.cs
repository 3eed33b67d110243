using System;
using System.Windows.Forms;

namespace BuilderUI
{
    static class Program
    {
        /// <summary>
        /// The entry point; BuilderForm reads a .bbj argument itself when it loads.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new BuilderForm());
        }
    }
}
