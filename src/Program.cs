/*
 * Runs the application with a SatisTest form as its main window.
 */
using System;
using System.Windows.Forms;

namespace ObraVan
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new SatisTest());
        }
    }
}
