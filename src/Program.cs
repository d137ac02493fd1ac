/*
 * Runs the one shared MainDialog instance as the application's main window.
 */
using System;
using System.Windows.Forms;

namespace RenteLix
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(MainDialog.Instance);
        }
    }
}
