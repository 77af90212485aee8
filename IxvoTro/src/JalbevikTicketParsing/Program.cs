/*
 * Startup first sets the data-access connection string, loads TravelAgent settings, applies
 * visual-style defaults and initializes PftManager. Only then does it run FrmMain as the main
 * form, so that setup is in place before FrmMain is constructed.
 */
using System;
using System.Text;
using System.Windows.Forms;
using IxvoTro;

namespace JalbevikTicketParsing
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Jalbevik.Library.DataAccessCe.ConnectionString = StringTable.GetString(26666);
            TravelAgent.SetSettings();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);



            RenvaVel.PftManager.Init();

            Application.Run(new FrmMain());
        }
    }
}
