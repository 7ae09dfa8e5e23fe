// Stand-in for DevExpress reporting (a renderer, not served): a report holds named parameters and the
// data it loaded; the document viewer shows that data as a plain HTML table.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.XtraReports.Parameters
{
    public class Parameter
    {
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class ParameterCollection : List<Parameter>
    {
        public Parameter this[string name]
        {
            get { return this.FirstOrDefault(p => p.Name == name); }
        }
    }
}

namespace DevExpress.XtraReports.UI
{
    public class XtraReport
    {
        public XtraReport()
        {
            Parameters = new DevExpress.XtraReports.Parameters.ParameterCollection();
        }

        public string DisplayName { get; set; }
        public DevExpress.XtraReports.Parameters.ParameterCollection Parameters { get; private set; }
        public object DataSource { get; set; }

        /// <summary>Builds the document: a report class loads its data here.</summary>
        public virtual void CreateDocument()
        {
        }
    }
}

namespace DevExpress.XtraReports.Web
{
    /// <summary>
    /// Writes one HTML table of name/value pairs per DataSource row and skips collection-valued
    /// properties. It never calls CreateDocument, so the report must load its data first.
    /// DevExpress's viewer instead shows the report's laid-out, paged document.
    /// </summary>
    public class ASPxDocumentViewer : WebControl
    {
        public DevExpress.XtraReports.UI.XtraReport Report { get; set; }

        protected override HtmlTextWriterTag TagKey
        {
            get { return HtmlTextWriterTag.Div; }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (Report == null) return;
            writer.Write("<h2>" + HttpUtility.HtmlEncode(Report.DisplayName) + "</h2>");
            var rows = Report.DataSource as IEnumerable ?? (Report.DataSource == null ? new object[0] : new[] { Report.DataSource });
            foreach (var row in rows)
            {
                writer.Write("<table class=\"report\">");
                foreach (var property in row.GetType().GetProperties().Where(p => p.GetIndexParameters().Length == 0))
                {
                    var value = property.GetValue(row);
                    if (value is IEnumerable && !(value is string)) continue;
                    writer.Write("<tr><th>" + HttpUtility.HtmlEncode(property.Name) + "</th><td>" + HttpUtility.HtmlEncode(value) + "</td></tr>");
                }
                writer.Write("</table>");
            }
        }
    }
}

namespace DevExpress.XtraReports.Web.Extensions
{
    /// <summary>Report storage for the designer; the stand-in has no designer and stores nothing.</summary>
    public class ReportStorageWebExtension
    {
        public static ReportStorageWebExtension Global { get; private set; }

        public static void RegisterExtensionGlobal(ReportStorageWebExtension extension)
        {
            Global = extension;
        }

        public virtual bool CanSetData(string url) { return false; }
        public virtual bool IsValidUrl(string url) { return false; }
        public virtual byte[] GetData(string url) { return null; }
        public virtual Dictionary<string, string> GetUrls() { return new Dictionary<string, string>(); }
        public virtual void SetData(DevExpress.XtraReports.UI.XtraReport report, string url) { }
        public virtual string SetNewData(DevExpress.XtraReports.UI.XtraReport report, string defaultUrl) { return defaultUrl; }
    }
}
