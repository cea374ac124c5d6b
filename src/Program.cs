using System;
using System.Windows.Forms;

namespace PELLARIA
{
    static class Program
    {
        /// <summary>
        /// The main entry point of the program; it opens the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new Form1());
        }
    }
}
