/*
 * Turns on visual styles and runs the editor window's message loop on an STA thread until the
 * window closes.
 */
using System;
using System.Windows.Forms;

using DescendEd.Forms;

namespace DescendEd
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new EditorWindow());
        }
    }
}
