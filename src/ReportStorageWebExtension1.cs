/*
 * Report storage extension for the DevExpress web reporting components in which all six overrides
 * pass their arguments unchanged to the base ReportStorageWebExtension, so it adds no storage
 * behaviour of its own.
 */
using DevExpress.XtraReports.Web.Extensions;
using DevExpress.XtraReports.UI;
using System.Collections.Generic;
using System.Web;

namespace LANVIRIA
{
    //Example Class of Report Storage
    public class ReportStorageWebExtension1 : ReportStorageWebExtension
    {
        /// <summary>
        /// Each method returns exactly what the base implementation returns for the same arguments.
        /// </summary>
        public override bool CanSetData(string url)
        {
            return base.CanSetData(url);
        }

        public override bool IsValidUrl(string url)
        {
            return base.IsValidUrl(url);
        }

        public override byte[] GetData(string url)
        {
            return base.GetData(url);
        }

        public override Dictionary<string, string> GetUrls()
        {
            return base.GetUrls();
        }

        public override void SetData(XtraReport report, string url)
        {
            base.SetData(report, url);
        }

        public override string SetNewData(XtraReport report, string defaultUrl)
        {
            return base.SetNewData(report, defaultUrl);
        }
    }
}
