// Stand-in for Stimulsoft.Report (a report designer and renderer, not to be had here). StiReport
// loads a template as plain text, keeps the business objects registered on its compiled report,
// and Render fills each {Name.Member} with that member of the object registered under Name.
// StiViewerControl shows the rendered text.
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Stimulsoft.Report
{
    public class StiReport
    {
        private string template = string.Empty;

        public StiDictionary Dictionary { get; } = new StiDictionary();
        public StiReport CompiledReport { get; private set; }
        public Dictionary<string, object> BusinessObjectsStore { get; } = new Dictionary<string, object>();
        public string RenderedText { get; private set; } = string.Empty;

        public void Load(string path)
        {
            template = File.ReadAllText(path);
        }

        public void Compile()
        {
            CompiledReport = this;
        }

        public void RegBusinessObject(string category, string name, object value)
        {
            BusinessObjectsStore[name] = value;
        }

        public void Render(bool showProgress)
        {
            var store = (CompiledReport ?? this).BusinessObjectsStore;
            RenderedText = Regex.Replace(template, @"\{(\w+)\.(\w+)\}", m =>
            {
                object data;
                if (!store.TryGetValue(m.Groups[1].Value, out data) || data == null)
                    return string.Empty;
                var property = data.GetType().GetProperty(m.Groups[2].Value);
                return property == null ? string.Empty : (property.GetValue(data, null) ?? string.Empty).ToString();
            });
        }
    }

    public class StiDictionary
    {
        public List<object> Databases { get; } = new List<object>();
    }
}

namespace Stimulsoft.Report.Viewer
{
    public class StiViewerControl : TextBox
    {
        private StiReport report;

        public StiViewerControl()
        {
            Multiline = true;
            ReadOnly = true;
            ScrollBars = ScrollBars.Both;
        }

        public StiReport Report
        {
            get => report;
            set
            {
                report = value;
                Text = value == null ? string.Empty : value.RenderedText.Replace("\r\n", "\n").Replace("\n", "\r\n");
            }
        }
    }
}
