/*
 * Loads a Stimulsoft report template from the running assembly's folder and binds the ticket
 * details to it as a business object. It then renders the report, shows it in a modal dialog and
 * returns the report object.
 */
namespace IxvoTro
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.IO;
    using System.Reflection;
    using Stimulsoft.Report;
    using IxvoTro.Forms;

    public class Print
    {
        public StiReport PrintTickets(global::Print.TicketDetails ticketDetails)
        {
            StiReport stiReport = new StiReport();

            try
            {
                stiReport.Load(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Ticket.mrt"));
                stiReport.Dictionary.Databases.Clear();
                // The business object is registered on CompiledReport, which this code reads only
                // after Compile, so the Compile step has to come first.
                stiReport.Compile();
                stiReport.CompiledReport.RegBusinessObject("Data", "Data", ticketDetails);
                stiReport.Render(false);
                IxvoTro.Forms.Report osReport = new IxvoTro.Forms.Report();
                osReport.SetReport(stiReport);
                // ShowDialog blocks until the user closes the window. After that the form is
                // disposed and the business-object store is cleared, so the returned report no
                // longer holds the ticket details in that store.
                osReport.ShowDialog();
                osReport.Dispose();
                stiReport.CompiledReport.BusinessObjectsStore.Clear();
            }
            catch (Exception)
            {
                throw;
            }
            return stiReport;
        }


    }
}
