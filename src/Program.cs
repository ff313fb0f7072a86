using System;
using System.Windows.Forms;

namespace Timecounter
{
    static class Program
    {
        /// <summary>
        /// Starts the main window. "/debug" sends errors to the Debug window instead of a message
        /// box.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Mainform.debug = Array.IndexOf(args, "/debug") >= 0;
            Application.EnableVisualStyles();
            Application.Run(new Mainform());
        }
    }
}
