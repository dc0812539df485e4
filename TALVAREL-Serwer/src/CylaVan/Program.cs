/*
 * Entry point that runs the main form, with the command-line arguments, on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace CylaVan
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.Run(new CylaVanFrmMain(args));
        }
    }
}
