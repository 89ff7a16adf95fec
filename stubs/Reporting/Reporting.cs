// STAND-IN for the report renderer Microsoft.Reporting.WinForms (ReportViewer), which can't run here: it keeps the
// report, data sources and parameters it is given and shows them as a plain list; no report layout is rendered.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public class ReportDataSource
    {
        public ReportDataSource(string name, object value) { Name = name; Value = value; }
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class ReportParameter
    {
        public ReportParameter(string name, string value) { Name = name; Values.Add(value); }
        public string Name { get; set; }
        public List<string> Values { get; } = new List<string>();
    }

    public class ReportParameterInfo
    {
        public string Name { get; internal set; }
        public List<string> Values { get; internal set; }
    }

    public class ReportParameterInfoCollection : ReadOnlyCollection<ReportParameterInfo>
    {
        internal ReportParameterInfoCollection(IList<ReportParameterInfo> list) : base(list) { }
        public ReportParameterInfo this[string name] => this.FirstOrDefault(p => p.Name == name);
    }

    public class LocalReport
    {
        readonly Dictionary<string, ReportParameter> parameters = new Dictionary<string, ReportParameter>();
        public string ReportEmbeddedResource { get; set; }
        public string ReportPath { get; set; }
        public string DisplayName { get; set; } = "";
        public Collection<ReportDataSource> DataSources { get; } = new Collection<ReportDataSource>();
        public void SetParameters(ReportParameter parameter) => parameters[parameter.Name] = parameter;
        public void SetParameters(IEnumerable<ReportParameter> list) { foreach (var p in list) SetParameters(p); }
        public ReportParameterInfoCollection GetParameters() =>
            new ReportParameterInfoCollection(parameters.Values.Select(p => new ReportParameterInfo { Name = p.Name, Values = p.Values }).ToList());
    }

    public class DrillthroughEventArgs : EventArgs
    {
        public string ReportPath { get; set; }
        public LocalReport Report { get; set; }
        public bool Cancel { get; set; }
    }
    public delegate void DrillthroughEventHandler(object sender, DrillthroughEventArgs e);

    /// <summary>The viewer: lists the report's name, parameters and data sources when refreshed.</summary>
    public class ReportViewer : UserControl
    {
        readonly ListBox view = new ListBox { Dock = DockStyle.Fill };
        public ReportViewer() { Controls.Add(view); }
        public LocalReport LocalReport { get; private set; } = new LocalReport();
        public event DrillthroughEventHandler Drillthrough;

        public void RefreshReport()
        {
            view.Items.Clear();
            view.Items.Add(LocalReport.DisplayName + " " + (LocalReport.ReportEmbeddedResource ?? LocalReport.ReportPath));
            foreach (var p in LocalReport.GetParameters()) view.Items.Add(p.Name + " = " + string.Join(", ", p.Values));
            foreach (var d in LocalReport.DataSources) view.Items.Add(d.Name + ": " + d.Value);
        }
        public void Reset() { LocalReport = new LocalReport(); view.Items.Clear(); }
        public void PerformBack() { }
    }
}
