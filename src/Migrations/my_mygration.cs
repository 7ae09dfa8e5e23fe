namespace LANVIRIA.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class my_mygration : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// The resource set is found by this type's full name, so renaming or moving the class
        /// without its resource file makes the Target lookup fail.
        /// </summary>
        private readonly ResourceManager Resources = new ResourceManager(typeof(my_mygration));
        
        /// <summary>
        /// Migrations records this value in the history table and sorts by its timestamp prefix.
        /// Changing it makes the change look new, so it would be applied again.
        /// </summary>
        string IMigrationMetadata.Id
        {
            get { return "202108260941515_my_mygration"; }
        }
        
        string IMigrationMetadata.Source
        {
            // No source model is supplied here; only the target snapshot is read.
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            // The target is the stored model snapshot that later changes are compared against. A
            // missing "Target" entry yields null here.
            get { return Resources.GetString("Target"); }
        }
        
        /// <summary>
        /// Steps run in a fixed order: stored procedures, then foreign keys, then indexes, then
        /// tables. SQL Server refuses to drop a table that a foreign key still references, so every
        /// key must be gone before any table is dropped.
        /// </summary>
        public override void Down()
        {
            DropStoredProcedure("dbo.StepsManagement_Delete");
            DropStoredProcedure("dbo.Update_StepsManagement");
            DropStoredProcedure("dbo.Add_StepsManagement");
            DropStoredProcedure("dbo.Sector_Delete");
            DropStoredProcedure("dbo.Update_Sector");
            DropStoredProcedure("dbo.Add_Sector");
            DropStoredProcedure("dbo.ProjectProfile_Delete");
            DropStoredProcedure("dbo.Update_ProjectProfile");
            DropStoredProcedure("dbo.Add_ProjectProfile");
            DropStoredProcedure("dbo.FinancingProfileExternal_Delete");
            DropStoredProcedure("dbo.Update_FinancialExternal");
            DropStoredProcedure("dbo.Add_FinancialExternal");
            DropStoredProcedure("dbo.Region_Delete");
            DropStoredProcedure("dbo.Update_Region");
            DropStoredProcedure("dbo.Add_Region");
            DropStoredProcedure("dbo.District_Delete");
            DropStoredProcedure("dbo.Update_District");
            DropStoredProcedure("dbo.Add_District");
            DropStoredProcedure("dbo.DefferementHistory_Delete");
            DropStoredProcedure("dbo.Update_DefferementHistory");
            DropStoredProcedure("dbo.Add_DefferementHistory");
            DropStoredProcedure("dbo.ProjectProfileExternal_Delete");
            DropStoredProcedure("dbo.Update_ProjectProfileExternal");
            DropStoredProcedure("dbo.Add_ProjectProfileExternal");
            DropStoredProcedure("dbo.CompanyShareholderExternal_Delete");
            DropStoredProcedure("dbo.Update_CompanyShareholder");
            DropStoredProcedure("dbo.Add_CompanyShareholder");
            DropStoredProcedure("dbo.CompanyAmmendmentExternal_Delete");
            DropStoredProcedure("dbo.Update_CompanyAmmendmentExternal");
            DropStoredProcedure("dbo.Add_CompanyAmmendmentExternal");
            DropStoredProcedure("dbo.CompanyAmmendment_Delete");
            DropStoredProcedure("dbo.Update_CompanyAmmendment");
            DropStoredProcedure("dbo.Add_CompanyAmmendment");
            DropStoredProcedure("dbo.Attachments_Delete");
            DropStoredProcedure("dbo.Update_Attachments");
            DropStoredProcedure("dbo.Add_Attachments");
            DropStoredProcedure("dbo.InvestorProfileExternal_Delete");
            DropStoredProcedure("dbo.Update_InvestorProfilexternal");
            DropStoredProcedure("dbo.Add_InvestorProfileExternal");
            DropStoredProcedure("dbo.CompanyProfileExternal_Delete");
            DropStoredProcedure("dbo.Update_CompanyProfileExternal");
            DropStoredProcedure("dbo.Add_CompanyProfileExternal");
            DropStoredProcedure("dbo.ApplicationManager_Delete");
            DropStoredProcedure("dbo.Update_Application");
            DropStoredProcedure("dbo.Add_Application");
            // Each key is dropped before the index on its column, and before either of the two
            // tables it links.
            DropForeignKey("dbo.Wards", "DistrictCode", "dbo.Districts");
            DropForeignKey("dbo.StepsManagements", "CompanyEmail", "dbo.InvestorProfileExternals");
            DropForeignKey("dbo.StepsManagements", "CompanyTIN", "dbo.CompanyProfileExternals");
            DropForeignKey("dbo.Districts", "RegionCode", "dbo.Regions");
            DropForeignKey("dbo.CountryInvestments", "ProjectID", "dbo.ProjectProfileExternals");
            DropForeignKey("dbo.CompanyShareholderExternals", "CompanyTIN", "dbo.CompanyProfileExternals");
            DropForeignKey("dbo.ApplicationManagers", "CompanyEmail", "dbo.InvestorProfileExternals");
            DropForeignKey("dbo.ApplicationManagers", "CompanyTIN", "dbo.CompanyProfileExternals");
            DropForeignKey("dbo.CompanyProfileExternals", "CompanyTIN", "dbo.InvestorProfileExternals");
            DropIndex("dbo.Wards", new[] { "DistrictCode" });
            DropIndex("dbo.StepsManagements", new[] { "CompanyEmail" });
            DropIndex("dbo.StepsManagements", new[] { "CompanyTIN" });
            DropIndex("dbo.Districts", new[] { "RegionCode" });
            DropIndex("dbo.CountryInvestments", new[] { "ProjectID" });
            DropIndex("dbo.CompanyShareholderExternals", new[] { "CompanyTIN" });
            DropIndex("dbo.CompanyProfileExternals", new[] { "CompanyTIN" });
            DropIndex("dbo.ApplicationManagers", new[] { "CompanyEmail" });
            DropIndex("dbo.ApplicationManagers", new[] { "CompanyTIN" });
            // With no keys left, the tables can be dropped in any order, and their rows are lost.
            DropTable("dbo.Wards");
            DropTable("dbo.SubSectors");
            DropTable("dbo.StepsManagements");
            DropTable("dbo.Sectors");
            DropTable("dbo.ProjectProfiles");
            DropTable("dbo.FinancingProfileExternals");
            DropTable("dbo.Regions");
            DropTable("dbo.Districts");
            DropTable("dbo.DefferementHistories");
            DropTable("dbo.ProjectProfileExternals");
            DropTable("dbo.CountryInvestments");
            DropTable("dbo.Countries");
            DropTable("dbo.CompanyShareholderExternals");
            DropTable("dbo.CompanyAmmendmentExternals");
            DropTable("dbo.CompanyAmmendments");
            DropTable("dbo.Attachments");
            DropTable("dbo.InvestorProfileExternals");
            DropTable("dbo.CompanyProfileExternals");
            DropTable("dbo.ApplicationManagers");
        }
    }
}
