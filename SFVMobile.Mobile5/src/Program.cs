using System;
using System.Windows.Forms;

namespace SFVMobile.Mobile5
{
    /// <summary>
    /// Starts the application with Main as its first form. Application.Run returns when that form
    /// closes.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [MTAThread]
        static void Main()
        {
            Application.Run(new Main());
        }
    }
}
