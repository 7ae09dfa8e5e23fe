/*
 * Gathers the rows for one company and one project into a single list of mixed entity types and
 * binds that list as the report's data source when the document is built. The caller must set the
 * ProjectCode and CompanyTIN parameter values before CreateDocument runs. The four subclasses only
 * fix the display name and the withAmendment flag.
 */
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using LANVIRIA.Models;
using System.Collections.Generic;
using System.Linq;

namespace LANVIRIA
{
    /// <summary>
    /// Application profile printout: the company with the given CompanyTIN and its project with the
    /// given ProjectCode and, for amendments and extensions, the amendment row of that project, else
    /// its financing profile.
    /// </summary>
    public class ApplicationProfileReport : XtraReport
    {
        /// <summary>
        /// Set once by the subclass constructor and read only in CreateDocument, to choose where
        /// the third block of rows comes from.
        /// </summary>
        private readonly bool withAmendment;

        public ApplicationProfileReport(string displayName, bool withAmendment)
        {
            this.withAmendment = withAmendment;
            DisplayName = displayName;
            // Both parameters are added without a type or a value, and CreateDocument reads them
            // with "as string", so a value that is not a string reads back as null.
            Parameters.Add(new Parameter { Name = "ProjectCode" });
            Parameters.Add(new Parameter { Name = "CompanyTIN" });
        }

        public override void CreateDocument()
        {
            string projectCode = Parameters["ProjectCode"].Value as string;
            string companyTIN = Parameters["CompanyTIN"].Value as string;
            // Typed as object because the list mixes entity types; the rows stay in the order
            // company, project, then amendment or financing.
            var rows = new List<object>();
            using (var myContext = new OSSDBContext())
            {
                // AddRange enumerates each query at this point, so every row is loaded before the
                // context is disposed at the end of the using block.
                rows.AddRange(myContext.CompanyProfileExternal.Where(t => t.CompanyTIN == companyTIN));
                rows.AddRange(myContext.ProjectProfilesExternal.Where(t => t.ProjectCode == projectCode && t.CompanyTIN == companyTIN));
                if (withAmendment)
                    rows.AddRange(myContext.CompanyAmmendmentsExternal.Where(t => t.ProjectCode == projectCode && t.CompanyTIN == companyTIN));
                else
                    rows.AddRange(myContext.FinancingProfilesExternals.Where(t => t.ProjectCode == projectCode && t.CompanyTIN == companyTIN));
            }
            DataSource = rows;
        }
    }

    public class NewAppProfile : ApplicationProfileReport
    {
        public NewAppProfile() : base("New Application Profile", false) { }
    }

    public class EpansionAppProfile : ApplicationProfileReport
    {
        public EpansionAppProfile() : base("Expansion Application Profile", false) { }
    }

    public class AmendmentAppProfile : ApplicationProfileReport
    {
        public AmendmentAppProfile() : base("Amendment Application Profile", true) { }
    }

    public class ExtensionProfile : ApplicationProfileReport
    {
        public ExtensionProfile() : base("Extension Application Profile", true) { }
    }
}
