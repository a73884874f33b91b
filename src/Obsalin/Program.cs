/*
 * Entry point: turns on visual styles and runs the main window on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace Obsalin
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new FrmElreLin());
        }
    }
}
