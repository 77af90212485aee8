/*
 * Hosts a Stimulsoft viewer that fills a 600×420 dialog; the viewer shows nothing until SetReport
 * hands it a report.
 */
using System.Drawing;
using System.Windows.Forms;
using Stimulsoft.Report;
using Stimulsoft.Report.Viewer;

namespace IxvoTro.Forms
{
    /// <summary>
    /// The ticket preview dialog.
    /// </summary>
    public class Report : Form
    {
        private readonly StiViewerControl viewer = new StiViewerControl { Dock = DockStyle.Fill };

        public Report()
        {
            Text = "پیش نمایش بلیت";
            ClientSize = new Size(600, 420);
            Controls.Add(viewer);
        }

        public void SetReport(StiReport report)
        {
            // Setting it again replaces the report being shown.
            viewer.Report = report;
        }
    }
}
