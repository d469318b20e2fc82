/*
 * Starts the Windows Forms application, running MainForm on an STA thread until it closes.
 */
using System;
using System.Windows.Forms;

namespace HedgehogDataEncryption
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new MainForm());
        }
    }
}
