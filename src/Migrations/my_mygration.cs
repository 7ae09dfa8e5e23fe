/*
 * Defines one Entity Framework 6 code-first migration that builds a SQL Server schema from an
 * empty database and can remove it again. Up creates nineteen tables with their keys, indexes and
 * foreign keys, then an insert, update and delete stored procedure for fifteen of them, which EF
 * runs in place of its own SQL for entities mapped to them. Each insert procedure returns a
 * store-generated identity so EF can write it back into the saved entity. Down drops the
 * procedures, then the foreign keys and indexes, then the tables, so no constraint still points at
 * a table being dropped. The three IMigrationMetadata members give EF the migration's id and its
 * stored model snapshot.
 */
namespace LANVIRIA.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class my_mygration : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// Looks up resources embedded under this class's full type name, which is the .resx kept
        /// beside this partial class; Target reads the model snapshot from here. The manager is
        /// built once per migration instance and is readonly, so it can't be swapped after
        /// construction.
        /// </summary>
        private readonly ResourceManager Resources = new ResourceManager(typeof(my_mygration));
        
        /// <summary>
        /// EF records this id in its migrations history table when Up succeeds and removes it again
        /// after Down runs. It also sorts migrations by this string, so the leading timestamp
        /// digits decide where this migration falls among the others. Changing the id makes EF
        /// treat the migration as a new, unapplied one.
        /// </summary>
        string IMigrationMetadata.Id
        {
            // The text after the underscore repeats the class name, keeping the id and the class
            // easy to match up.
            get { return "202108260941515_my_mygration"; }
        }
        
        /// <summary>
        /// EF asks for the serialized model describing the state before this migration.
        /// </summary>
        string IMigrationMetadata.Source
        {
            // Returning null means this member supplies no such model.
            get { return null; }
        }
        
        /// <summary>
        /// Gives EF the serialized model the database matches once Up has run. EF compares the next
        /// model change against it when it scaffolds a following migration. The string is only
        /// passed on here and is never parsed.
        /// </summary>
        string IMigrationMetadata.Target
        {
            // GetString looks for the entry under the current UI culture and falls back to the
            // neutral resources. It returns null if no entry named Target exists. It throws if no
            // resource set is embedded under this type's name at all.
            get { return Resources.GetString("Target"); }
        }
        
        /// <summary>
        /// Creates the tables with their keys, indexes and foreign keys, then the insert, update
        /// and delete stored procedures the context maps its entities to. Down undoes each step in
        /// reverse order.
        /// </summary>
        public override void Up()
        {
            // ApplicationID is a bigint identity, so the database assigns it and Add_Application
            // reads it back. CompanyTIN and CompanyEmail are capped at 40 characters to equal the
            // keys they reference, because SQL Server requires a foreign key column to have the
            // same type and length as its target and can't index nvarchar(max). Strings with no
            // maxLength become nvarchar(max). Both links are nullable, so an application can exist
            // without a company or investor. Neither cascades, so a referenced company or investor
            // can't be deleted while an application points at it. Amount is decimal(18,2): up to
            // 16 digits before the point and 2 after, so 1234.5 is stored as 1234.50.
            CreateTable(
                "dbo.ApplicationManagers",
                c => new
                    {
                        ApplicationID = c.Long(nullable: false, identity: true),
                        CompanyName = c.String(),
                        ProjectName = c.String(),
                        Comments = c.String(),
                        CompanyTIN = c.String(maxLength: 40),
                        ProjectCode = c.String(),
                        EvaluationStatus = c.String(),
                        MobileNo = c.String(),
                        FullName = c.String(),
                        InvoiceID = c.Long(),
                        Station = c.String(),
                        Currency = c.String(),
                        StartDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        CreatedDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        Expiredate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        Amount = c.Decimal(nullable: false, precision: 18, scale: 2),
                        ControlNo = c.String(),
                        UpdatedDate = c.DateTime(precision: 7, storeType: "datetime2"),
                        PaymentStatus = c.String(),
                        CompanyEmail = c.String(maxLength: 40),
                        ReceiptNo = c.String(),
                        PayedDate = c.DateTime(precision: 7, storeType: "datetime2"),
                        GePGComment = c.String(),
                        CertificateNo = c.String(),
                        ServiceName = c.String(),
                    })
                .PrimaryKey(t => t.ApplicationID)
                .ForeignKey("dbo.CompanyProfileExternals", t => t.CompanyTIN)
                .ForeignKey("dbo.InvestorProfileExternals", t => t.CompanyEmail)
                .Index(t => t.CompanyTIN)
                .Index(t => t.CompanyEmail);
            
            // The primary key is the caller-supplied CompanyTIN, nvarchar(40). CompanyID is an
            // identity column but not the key, which is why Add_CompanyProfileExternal reads it
            // back by TIN rather than through scope_identity(). CompanyTIN is also a foreign key
            // into InvestorProfileExternals, so a company row can only be inserted once a matching
            // key exists there. That investor row then can't be deleted while the company remains.
            // Latitude and longitude are required real columns holding about seven significant
            // digits, so 123.456789 reads back as roughly 123.4568. IncorpCertDate is the only
            // nullable date here.
            CreateTable(
                "dbo.CompanyProfileExternals",
                c => new
                    {
                        CompanyTIN = c.String(nullable: false, maxLength: 40),
                        CompanyID = c.Int(nullable: false, identity: true),
                        CompanyName = c.String(nullable: false, maxLength: 50),
                        CompanyEmail = c.String(nullable: false),
                        StepName = c.String(),
                        LandMarkType = c.String(),
                        PlotNumber = c.String(),
                        HouseNo = c.String(),
                        Area = c.String(),
                        LandMarkDescription = c.String(),
                        Street = c.String(),
                        Ward = c.String(),
                        ReportingStatus = c.String(),
                        StrategicInvestor = c.Boolean(nullable: false),
                        Telephone = c.String(nullable: false),
                        Category = c.String(),
                        PostalAddress = c.String(nullable: false),
                        BlockPlotNumber = c.String(maxLength: 255),
                        PhysicalAddress = c.String(maxLength: 255),
                        CompanyCode = c.String(maxLength: 255),
                        Latitude = c.Single(nullable: false),
                        longitude = c.Single(nullable: false),
                        CompanyMobile = c.String(),
                        CompanyType = c.String(maxLength: 255),
                        Region = c.String(nullable: false, maxLength: 255),
                        District = c.String(nullable: false, maxLength: 255),
                        AddedBy = c.String(),
                        OperatingStatus = c.String(maxLength: 255),
                        IncorpCertNo = c.String(),
                        AreaType = c.String(),
                        CleaningStatus = c.String(),
                        IncorpCertDate = c.DateTime(precision: 7, storeType: "datetime2"),
                        LastLoginDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        CreatedDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        UpdatedBy = c.String(),
                    })
                .PrimaryKey(t => t.CompanyTIN)
                .ForeignKey("dbo.InvestorProfileExternals", t => t.CompanyTIN)
                .Index(t => t.CompanyTIN);
            
            // Keyed by CompanyEmail, a caller-supplied nvarchar(40), with InvestorID as a separate
            // identity that Add_InvestorProfileExternal reads back by email. This key is the
            // principal for three foreign keys: from CompanyProfileExternals, ApplicationManagers
            // and StepsManagements. A row here must therefore exist before any of those rows
            // refers to it. The name parts are capped at 15 characters, Mobile at 10 and
            // AlternativeEmail at 40. CompanyTIN in this table is nvarchar(max) and carries no
            // constraint. Status is a required bit.
            CreateTable(
                "dbo.InvestorProfileExternals",
                c => new
                    {
                        CompanyEmail = c.String(nullable: false, maxLength: 40),
                        NIDAOrPassport = c.String(),
                        Nationality = c.String(),
                        AlternativeEmail = c.String(maxLength: 40),
                        InvestorID = c.Int(nullable: false, identity: true),
                        CompanyTIN = c.String(),
                        FirstName = c.String(nullable: false, maxLength: 15),
                        MiddleName = c.String(maxLength: 15),
                        LastName = c.String(nullable: false, maxLength: 15),
                        CompanyName = c.String(),
                        LoginPassword = c.String(nullable: false),
                        Mobile = c.String(nullable: false, maxLength: 10),
                        Position = c.String(),
                        Status = c.Boolean(nullable: false),
                        VerificationStatus = c.String(),
                        CreatedDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        UpdatedDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.CompanyEmail);
            
            // A standalone table with no foreign keys. ProjectCode is free nvarchar(max) text that
            // nothing ties to a project row, so an attachment can name a code that matches no
            // project and stays when any project is deleted. AttachmentID is an int identity that
            // Add_Attachments returns. UploadedDate is required, so every row needs a date.
            CreateTable(
                "dbo.Attachments",
                c => new
                    {
                        AttachmentID = c.Int(nullable: false, identity: true),
                        AttachmentName = c.String(),
                        AttachmentPath = c.String(),
                        ProjectCode = c.String(),
                        UploadedBy = c.String(),
                        UploadedDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.AttachmentID);
            
            // Each row records one amendment request. Nine required bit flags mark which kinds of
            // change it covers, and nothing checks them against each other, so any combination,
            // including all false, is accepted. CompanyTIN and ProjectID are required but have no
            // foreign key, so the database doesn't check them against company or project rows. All
            // six date columns are required datetime2, so a row can't be saved with any of them
            // empty.
            CreateTable(
                "dbo.CompanyAmmendments",
                c => new
                    {
                        AmendmentID = c.Int(nullable: false, identity: true),
                        CompanyTIN = c.String(nullable: false),
                        ProjectID = c.Long(nullable: false),
                        ChangeofCompanyName = c.Boolean(nullable: false),
                        ProjectName = c.String(),
                        ProjectCode = c.String(),
                        ChangeofMajorityShare = c.Boolean(nullable: false),
                        ChangeOfAddress = c.Boolean(nullable: false),
                        ChangeOfLocation = c.Boolean(nullable: false),
                        ChangeofShareholders = c.Boolean(nullable: false),
                        ChangeofImplementationPeriod = c.Boolean(nullable: false),
                        LostCertificate = c.Boolean(nullable: false),
                        CancellingProject = c.Boolean(nullable: false),
                        ReIssueCertificate = c.Boolean(nullable: false),
                        ProcessingStatus = c.String(),
                        CurrentlyWith = c.String(),
                        ApprovalStatus = c.String(),
                        CompanyName = c.String(),
                        ApprovedBy = c.String(),
                        UpdatedBy = c.String(),
                        CommentOfficer = c.String(),
                        CommentDIF = c.String(),
                        CommentEXD = c.String(),
                        LoadgeBy = c.String(),
                        UpdatedDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        PaymentDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        ApprovedDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        CreatedDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        CertificateNo = c.String(),
                        IssuedDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        EvaluationDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.AmendmentID);
            
            // Carries the same nine change flags as CompanyAmmendments, plus assignment, comment
            // and reason columns. No key or constraint links rows of the two tables. Its
            // AmendmentID is its own int identity, so equal numbers in the two tables need not
            // refer to the same request. Seven date columns are required: AssignedDate,
            // PVVReportingDate, PaymentDate, UpdatedDate, ApprovedDate, CreatedDate and
            // IssuedDate.
            CreateTable(
                "dbo.CompanyAmmendmentExternals",
                c => new
                    {
                        AmendmentID = c.Int(nullable: false, identity: true),
                        CompanyTIN = c.String(nullable: false),
                        AssignedStatus = c.String(),
                        AssignedDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        AssignedTo = c.String(),
                        PVVCommentOfficer = c.String(),
                        DIFEXDComment = c.String(),
                        EXDCommentDIF = c.String(),
                        PVVCommentDIF = c.String(),
                        PVVCommentEXD = c.String(),
                        PVVReportingDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        PaymentDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        DefferedReason = c.String(),
                        ProjectCode = c.String(),
                        ProjectName = c.String(),
                        ProjectID = c.Long(nullable: false),
                        ChangeofCompanyName = c.Boolean(nullable: false),
                        ChangeofMajorityShare = c.Boolean(nullable: false),
                        ChangeOfAddress = c.Boolean(nullable: false),
                        ChangeOfLocation = c.Boolean(nullable: false),
                        ChangeofShareholders = c.Boolean(nullable: false),
                        ChangeofImplementationPeriod = c.Boolean(nullable: false),
                        LostCertificate = c.Boolean(nullable: false),
                        CancellingProject = c.Boolean(nullable: false),
                        ReIssueCertificate = c.Boolean(nullable: false),
                        ApprovalStatus = c.String(),
                        Reason = c.String(),
                        CompanyName = c.String(),
                        ApprovedBy = c.String(),
                        UpdatedBy = c.String(),
                        CertificateNo = c.String(),
                        LoadgeBy = c.String(),
                        UpdatedDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        ApprovedDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        CreatedDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        IssuedDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.AmendmentID);
            
            // Child of CompanyProfileExternals through CompanyTIN, which is required and 40
            // characters long to match the parent key. The key cascades, so deleting a company,
            // for example through CompanyProfileExternal_Delete, deletes every shareholder row
            // with that TIN in the same statement. SharePercent is a required real. Nothing here
            // limits it to 0 to 100 or makes a company's shares sum to 100.
            CreateTable(
                "dbo.CompanyShareholderExternals",
                c => new
                    {
                        ShareholderID = c.Int(nullable: false, identity: true),
                        CompanyTIN = c.String(nullable: false, maxLength: 40),
                        FirstName = c.String(nullable: false, maxLength: 255),
                        MiddleName = c.String(),
                        LastName = c.String(nullable: false),
                        ShareStatus = c.String(),
                        Country = c.String(nullable: false),
                        CategoryofShares = c.String(),
                        TypeofShare = c.String(),
                        SharePercent = c.Single(nullable: false),
                        NIDAorPassport = c.String(),
                        AddedBy = c.String(),
                        UpdatedBy = c.String(),
                        CreatedDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        UpdatedDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.ShareholderID)
                .ForeignKey("dbo.CompanyProfileExternals", t => t.CompanyTIN, cascadeDelete: true)
                .Index(t => t.CompanyTIN);
            
            // A plain lookup of name and value pairs with an int identity key. No table references
            // it, and both text columns are nullable and not unique, so duplicate or empty entries
            // are accepted.
            CreateTable(
                "dbo.Countries",
                c => new
                    {
                        CountryID = c.Int(nullable: false, identity: true),
                        CountryName = c.String(),
                        CountryValue = c.String(),
                    })
                .PrimaryKey(t => t.CountryID);
            
            // Rows hang off ProjectProfileExternals by ProjectID through a cascading key, so
            // deleting a project removes its investment rows. ShareholderID and CompanyTIN are
            // required but unconstrained, so the database doesn't check them against shareholder
            // or company rows. SharePercent, ShareCapital and ShareJob are float, which is double
            // precision. The key is a bigint identity.
            CreateTable(
                "dbo.CountryInvestments",
                c => new
                    {
                        CountryInvestmentID = c.Long(nullable: false, identity: true),
                        ShareholderID = c.Int(nullable: false),
                        CompanyTIN = c.String(nullable: false),
                        ProjectID = c.Long(nullable: false),
                        CategoryofShares = c.String(),
                        FirstName = c.String(nullable: false, maxLength: 255),
                        CompanyName = c.String(),
                        ShareStatus = c.String(),
                        LastName = c.String(nullable: false),
                        Country = c.String(nullable: false),
                        TypeofShare = c.String(),
                        Region = c.String(),
                        District = c.String(),
                        ProjectName = c.String(),
                        MajorityShare = c.String(),
                        SharePercent = c.Double(nullable: false),
                        ShareCapital = c.Double(nullable: false),
                        ShareJob = c.Double(nullable: false),
                        NIDAorPassport = c.String(),
                        ReportingStatus = c.String(),
                        Sector = c.String(),
                        SubSector = c.String(),
                        RegisteredDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        ApprovedDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        Activity = c.String(),
                        AddedBy = c.String(),
                        UpdatedBy = c.String(),
                        ApprovedBy = c.String(),
                        CreatedDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        UpdatedDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.CountryInvestmentID)
                .ForeignKey("dbo.ProjectProfileExternals", t => t.ProjectID, cascadeDelete: true)
                .Index(t => t.ProjectID);
            
            // ProjectID is a bigint identity that Add_ProjectProfileExternal returns. It is the
            // principal of the cascading key from CountryInvestments. Several location fields are
            // tightly capped: PlotNumber, HouseNo and BlockPlotNumber at 10 characters, Area and
            // LandMarkDescription at 20. The four head counts are required bigint columns.
            // IssuedDate is stored as text, so the database does no date checking or date
            // comparison on it. CompanyTIN is nvarchar(max) with no constraint, so it doesn't link
            // to CompanyProfileExternals.
            CreateTable(
                "dbo.ProjectProfileExternals",
                c => new
                    {
                        ProjectID = c.Long(nullable: false, identity: true),
                        ProjectCode = c.String(),
                        ProjectName = c.String(nullable: false),
                        CompanyTIN = c.String(),
                        MainActivity = c.String(nullable: false),
                        ProductionCapacity = c.String(nullable: false),
                        CompanyName = c.String(maxLength: 255),
                        ContactEmail = c.String(nullable: false),
                        StepName = c.String(),
                        ServiceName = c.String(),
                        LandMarkType = c.String(),
                        PlotNumber = c.String(maxLength: 10),
                        HouseNo = c.String(maxLength: 10),
                        Area = c.String(maxLength: 20),
                        LandMarkDescription = c.String(maxLength: 20),
                        Ward = c.String(),
                        Street = c.String(),
                        Sector = c.String(nullable: false),
                        SubSector = c.String(nullable: false),
                        UnitMeasure = c.String(),
                        TypeofOwnership = c.String(),
                        MenForeign = c.Long(nullable: false),
                        WomenForeign = c.Long(nullable: false),
                        MenLocal = c.Long(nullable: false),
                        WomenLocal = c.Long(nullable: false),
                        Telephone = c.String(nullable: false),
                        PostalAddress = c.String(nullable: false),
                        BlockPlotNumber = c.String(maxLength: 10),
                        ContactMobile = c.String(maxLength: 255),
                        CompanyType = c.String(maxLength: 255),
                        Region = c.String(nullable: false, maxLength: 255),
                        District = c.String(nullable: false, maxLength: 255),
                        AddedBy = c.String(),
                        TICCertificateNo = c.String(),
                        OriginalCOI = c.String(),
                        IssuedDate = c.String(),
                        ContactPerson = c.String(),
                        Title = c.String(),
                        Mobile = c.String(),
                        Email = c.String(),
                        AreaType = c.String(),
                        ApprovalStatus = c.String(),
                        PaymentDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        EvaluationStatus = c.String(),
                        LastUpdateDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        CreatedDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        UpdatedBy = c.String(),
                    })
                .PrimaryKey(t => t.ProjectID);
            
            // Keyed by the int identity DefferedD. ProjectID and ApplicationID are required but
            // unconstrained, so the database doesn't check that they exist, and history rows stay
            // after the project or application they name is deleted. ProjectCode is required here,
            // even though ProjectProfileExternals allows it to be null.
            CreateTable(
                "dbo.DefferementHistories",
                c => new
                    {
                        DefferedD = c.Int(nullable: false, identity: true),
                        ProjectCode = c.String(nullable: false),
                        ProjectID = c.Long(nullable: false),
                        DIFMsg = c.String(),
                        InvestorMsg = c.String(),
                        AddedBy = c.String(),
                        UpdatedBy = c.String(),
                        CompanyName = c.String(),
                        ProjectName = c.String(),
                        ServiceName = c.String(),
                        ApplicationID = c.Long(nullable: false),
                        CreatedBy = c.String(),
                        ApprovedDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        CreatedDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.DefferedD);
            
            // Keyed by the caller-supplied DistrictCode, nvarchar(128), with DistrictID as an
            // extra identity that Add_District reads back by code. RegionCode, also 128 characters
            // to match the Regions key, is a cascading foreign key. Deleting a region therefore
            // deletes its districts, and through the cascading key on Wards, their wards too.
            // RegionName is copied text, and nothing here updates it when the region is renamed.
            CreateTable(
                "dbo.Districts",
                c => new
                    {
                        DistrictCode = c.String(nullable: false, maxLength: 128),
                        DistrictID = c.Long(nullable: false, identity: true),
                        RegionCode = c.String(nullable: false, maxLength: 128),
                        DistrictName = c.String(nullable: false),
                        RegionName = c.String(),
                    })
                .PrimaryKey(t => t.DistrictCode)
                .ForeignKey("dbo.Regions", t => t.RegionCode, cascadeDelete: true)
                .Index(t => t.RegionCode);
            
            // Root of the location hierarchy: Districts cascade from it, and Wards cascade from
            // Districts. For example, take one region with 3 districts that hold 4 wards each:
            // Region_Delete on that region removes 1 + 3 + 12 = 16 rows in one statement. RegionID
            // is an identity kept beside the caller-chosen RegionCode key.
            CreateTable(
                "dbo.Regions",
                c => new
                    {
                        RegionCode = c.String(nullable: false, maxLength: 128),
                        RegionID = c.Long(nullable: false, identity: true),
                        RegionName = c.String(),
                    })
                .PrimaryKey(t => t.RegionCode);
            
            // Holds the money figures for one project as required float columns, alongside a
            // parallel set of columns with an M prefix. The database computes none of the totals,
            // so TotalCapital and the other totals hold whatever the caller sends, even when they
            // don't equal the sum of their parts. Float is binary, so an amount such as 0.1 isn't
            // held exactly. ProjectID and CompanyTIN are required but have no foreign key. Jobs is
            // a required bigint.
            CreateTable(
                "dbo.FinancingProfileExternals",
                c => new
                    {
                        FinancingID = c.Int(nullable: false, identity: true),
                        ProjectID = c.Long(nullable: false),
                        CompanyTIN = c.String(nullable: false),
                        ProjectCode = c.String(),
                        StepName = c.String(),
                        AddedBy = c.String(),
                        SourceCountryLoan = c.String(),
                        SourceCountryEquity = c.String(),
                        TypeofApp = c.String(),
                        FixedAsset = c.Double(nullable: false),
                        WorkingCapital = c.Double(nullable: false),
                        TotalDDI = c.Double(nullable: false),
                        LocalEquity = c.Double(nullable: false),
                        LocalLoan = c.Double(nullable: false),
                        UpdatedBy = c.String(),
                        CreatedDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        UpdatedDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        ForeignEquity = c.Double(nullable: false),
                        ForeignLoan = c.Double(nullable: false),
                        MTotalFDI = c.Double(nullable: false),
                        TotalForeign = c.Double(nullable: false),
                        TotalLocal = c.Double(nullable: false),
                        TotalCapital = c.Double(nullable: false),
                        MFixedAsset = c.Double(nullable: false),
                        MWorkingCapital = c.Double(nullable: false),
                        Jobs = c.Long(nullable: false),
                        MInvestmentBreakDown = c.Double(nullable: false),
                        TotalFDI = c.Double(nullable: false),
                        MTotalDDI = c.Double(nullable: false),
                        MLocalEquity = c.Double(nullable: false),
                        MLocalLoan = c.Double(nullable: false),
                        MForeignEquity = c.Double(nullable: false),
                        MForeignLoan = c.Double(nullable: false),
                        MTotalForeign = c.Double(nullable: false),
                        MTotalLocal = c.Double(nullable: false),
                        MTotalCapital = c.Double(nullable: false),
                    })
                .PrimaryKey(t => t.FinancingID);
            
            // A separate, wider project table with its own bigint identity ProjectID. Nothing
            // links it to ProjectProfileExternals, so the same number in the two tables can refer
            // to different projects. Many address and sector columns are required and capped at
            // 255 characters. TotalCapital, latitude and longitude are its only nullable numeric
            // columns. All eleven date columns are required datetime2, so every insert or update
            // must supply a value for each.
            CreateTable(
                "dbo.ProjectProfiles",
                c => new
                    {
                        ProjectID = c.Long(nullable: false, identity: true),
                        ProjectCode = c.String(),
                        ProjectName = c.String(nullable: false),
                        CompanyTIN = c.String(nullable: false),
                        RegionName = c.String(nullable: false),
                        WardName = c.String(),
                        AreaType = c.String(),
                        Unsurveyedaddress = c.String(),
                        HouseNo = c.String(),
                        Road = c.String(),
                        LoanConditions = c.String(),
                        Location = c.String(nullable: false),
                        CompanyName = c.String(),
                        ZonalName = c.String(),
                        DistrictName = c.String(nullable: false),
                        ExpansionNo = c.String(),
                        OriginalCOI = c.String(),
                        SerialNumber = c.String(),
                        TotalCapital = c.Double(),
                        Jobs = c.Long(nullable: false),
                        MenLocal = c.Long(nullable: false),
                        TotalEmploymentLocal = c.Long(nullable: false),
                        TotalEmploymentForeign = c.Long(nullable: false),
                        WomenLocal = c.Long(nullable: false),
                        MenForeign = c.Long(nullable: false),
                        WomenForeign = c.Long(nullable: false),
                        ApprovedDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        LastExpansionDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        PaymentDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        LodgedDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        TypeofApplication = c.String(nullable: false, maxLength: 255),
                        Email = c.String(nullable: false),
                        latitude = c.Single(),
                        longitude = c.Single(),
                        ProcessingStatus = c.String(nullable: false),
                        CurrentlyWith = c.String(),
                        ApprovedStatus = c.String(),
                        ApprovedBy = c.String(),
                        Telephone = c.String(nullable: false),
                        Address = c.String(),
                        Mobile = c.String(nullable: false),
                        SectorIcon = c.String(),
                        BlockNumber = c.String(maxLength: 255),
                        PlotNumber = c.String(maxLength: 255),
                        PhysicalAddress = c.String(nullable: false, maxLength: 255),
                        SubSector = c.String(nullable: false, maxLength: 255),
                        Street = c.String(nullable: false, maxLength: 255),
                        ProductionCapacity = c.String(nullable: false, maxLength: 255),
                        Sector = c.String(nullable: false, maxLength: 255),
                        ContactPerson = c.String(nullable: false, maxLength: 255),
                        Position = c.String(nullable: false, maxLength: 255),
                        AmendmentSection = c.String(),
                        MajorityShare = c.String(nullable: false),
                        StrategicInvestor = c.String(),
                        CleaningStatus = c.String(),
                        PrintingStatus = c.String(),
                        PrintingStatusAmendment = c.String(),
                        PrintedDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        PrintedDateAmendment = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        AmendmentStatus = c.String(),
                        Conditions = c.String(),
                        PrintedBy = c.String(),
                        PrintedByAmendment = c.String(),
                        ReportingStatus = c.String(),
                        PostalAddress = c.String(),
                        UpdatedDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        OperativeDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        UpdatedBy = c.String(),
                        VerifiedBy = c.String(),
                        VerifiedDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        CleaningComment = c.String(),
                        ReportingComent = c.String(),
                        LandMarkType = c.String(),
                        Area = c.String(),
                        LandMarkDescription = c.String(),
                        ReportingApprovedBy = c.String(),
                        Activity = c.String(nullable: false),
                        LodgedBy = c.String(nullable: false, maxLength: 255),
                        ImplementationStartDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        ImplementationEndDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        CertificateOfIncentiveNo = c.String(maxLength: 255),
                        FileNo = c.String(),
                    })
                .PrimaryKey(t => t.ProjectID);
            
            // A lookup list with an int identity key. SectorName is nullable and not unique, and
            // no table refers to Sectors by key. Renaming a sector therefore leaves the names
            // already copied into other rows unchanged.
            CreateTable(
                "dbo.Sectors",
                c => new
                    {
                        SectorID = c.Int(nullable: false, identity: true),
                        SectorName = c.String(),
                    })
                .PrimaryKey(t => t.SectorID);
            
            // Tracks steps per company, linked to CompanyProfileExternals by CompanyTIN and to
            // InvestorProfileExternals by CompanyEmail. Both links are nullable 40-character
            // columns without cascade, so a referenced company or investor can't be deleted while
            // a step row points at it. CreatedDate and UpdatedDate have no store type, so they
            // become SQL Server datetime rather than datetime2. Datetime rounds times to steps of
            // about 3 ms, so 12:00:00.0042 is stored as 12:00:00.003. Its earliest date is also
            // far later, so DateTime.MinValue fits the other tables but not these two columns.
            CreateTable(
                "dbo.StepsManagements",
                c => new
                    {
                        StepID = c.Int(nullable: false, identity: true),
                        CompanyName = c.String(nullable: false),
                        CompanyTIN = c.String(maxLength: 40),
                        ProjectCode = c.String(maxLength: 255),
                        CompanyEmail = c.String(maxLength: 40),
                        ApplicationType = c.String(),
                        StepNo = c.String(),
                        CreatedDate = c.DateTime(nullable: false),
                        UpdatedDate = c.DateTime(nullable: false),
                        SubmittedStatus = c.String(),
                        EvaluationStatus = c.String(),
                    })
                .PrimaryKey(t => t.StepID)
                .ForeignKey("dbo.CompanyProfileExternals", t => t.CompanyTIN)
                .ForeignKey("dbo.InvestorProfileExternals", t => t.CompanyEmail)
                .Index(t => t.CompanyTIN)
                .Index(t => t.CompanyEmail);
            
            // Links each sub-sector to its sector by name text rather than by key. Nothing checks
            // that SectorName exists in Sectors or keeps it in step after a rename.
            CreateTable(
                "dbo.SubSectors",
                c => new
                    {
                        SubSectorID = c.Int(nullable: false, identity: true),
                        SubSectorName = c.String(),
                        SectorName = c.String(),
                    })
                .PrimaryKey(t => t.SubSectorID);
            
            // Leaf of the location hierarchy. DistrictCode is 128 characters to match the
            // Districts key and cascades, so a ward is deleted with its district. WardID is a
            // bigint identity, and DistrictName is copied text with no constraint.
            CreateTable(
                "dbo.Wards",
                c => new
                    {
                        WardID = c.Long(nullable: false, identity: true),
                        DistrictCode = c.String(nullable: false, maxLength: 128),
                        WardName = c.String(nullable: false),
                        DistrictName = c.String(),
                    })
                .PrimaryKey(t => t.WardID)
                .ForeignKey("dbo.Districts", t => t.DistrictCode, cascadeDelete: true)
                .Index(t => t.DistrictCode);
            
            // Inserts every non-key column, then returns the new ApplicationID as a single-column
            // result that EF writes into the entity. The first SELECT stores scope_identity() in a
            // variable. scope_identity() only sees identities created in this scope, so an
            // identity made by a trigger on another table can't be picked up. The first @@ROWCOUNT
            // check sees the INSERT's count and the second sees the assignment SELECT's count, so
            // no row comes back if nothing was inserted. A CompanyTIN or CompanyEmail that has no
            // parent row makes the insert fail on its foreign key.
            CreateStoredProcedure(
                "dbo.Add_Application",
                p => new
                    {
                        CompanyName = p.String(),
                        ProjectName = p.String(),
                        Comments = p.String(),
                        CompanyTIN = p.String(maxLength: 40),
                        ProjectCode = p.String(),
                        EvaluationStatus = p.String(),
                        MobileNo = p.String(),
                        FullName = p.String(),
                        InvoiceID = p.Long(),
                        Station = p.String(),
                        Currency = p.String(),
                        StartDate = p.DateTime(storeType: "datetime2"),
                        CreatedDate = p.DateTime(storeType: "datetime2"),
                        Expiredate = p.DateTime(storeType: "datetime2"),
                        Amount = p.Decimal(precision: 18, scale: 2),
                        ControlNo = p.String(),
                        UpdatedDate = p.DateTime(storeType: "datetime2"),
                        PaymentStatus = p.String(),
                        CompanyEmail = p.String(maxLength: 40),
                        ReceiptNo = p.String(),
                        PayedDate = p.DateTime(storeType: "datetime2"),
                        GePGComment = p.String(),
                        CertificateNo = p.String(),
                        ServiceName = p.String(),
                    },
                body:
                    @"INSERT [dbo].[ApplicationManagers]([CompanyName], [ProjectName], [Comments], [CompanyTIN], [ProjectCode], [EvaluationStatus], [MobileNo], [FullName], [InvoiceID], [Station], [Currency], [StartDate], [CreatedDate], [Expiredate], [Amount], [ControlNo], [UpdatedDate], [PaymentStatus], [CompanyEmail], [ReceiptNo], [PayedDate], [GePGComment], [CertificateNo], [ServiceName])
                      VALUES (@CompanyName, @ProjectName, @Comments, @CompanyTIN, @ProjectCode, @EvaluationStatus, @MobileNo, @FullName, @InvoiceID, @Station, @Currency, @StartDate, @CreatedDate, @Expiredate, @Amount, @ControlNo, @UpdatedDate, @PaymentStatus, @CompanyEmail, @ReceiptNo, @PayedDate, @GePGComment, @CertificateNo, @ServiceName)
                      
                      DECLARE @ApplicationID bigint
                      SELECT @ApplicationID = [ApplicationID]
                      FROM [dbo].[ApplicationManagers]
                      WHERE @@ROWCOUNT > 0 AND [ApplicationID] = scope_identity()
                      
                      SELECT t0.[ApplicationID]
                      FROM [dbo].[ApplicationManagers] AS t0
                      WHERE @@ROWCOUNT > 0 AND t0.[ApplicationID] = @ApplicationID"
            );
            
            // Overwrites every column except the key for the row whose ApplicationID matches, so
            // the caller must send the whole row. A null or default value replaces what was
            // stored. Only the key is compared, so the last write wins. An id that matches no row
            // changes nothing, and the procedure itself raises no error.
            CreateStoredProcedure(
                "dbo.Update_Application",
                p => new
                    {
                        ApplicationID = p.Long(),
                        CompanyName = p.String(),
                        ProjectName = p.String(),
                        Comments = p.String(),
                        CompanyTIN = p.String(maxLength: 40),
                        ProjectCode = p.String(),
                        EvaluationStatus = p.String(),
                        MobileNo = p.String(),
                        FullName = p.String(),
                        InvoiceID = p.Long(),
                        Station = p.String(),
                        Currency = p.String(),
                        StartDate = p.DateTime(storeType: "datetime2"),
                        CreatedDate = p.DateTime(storeType: "datetime2"),
                        Expiredate = p.DateTime(storeType: "datetime2"),
                        Amount = p.Decimal(precision: 18, scale: 2),
                        ControlNo = p.String(),
                        UpdatedDate = p.DateTime(storeType: "datetime2"),
                        PaymentStatus = p.String(),
                        CompanyEmail = p.String(maxLength: 40),
                        ReceiptNo = p.String(),
                        PayedDate = p.DateTime(storeType: "datetime2"),
                        GePGComment = p.String(),
                        CertificateNo = p.String(),
                        ServiceName = p.String(),
                    },
                body:
                    @"UPDATE [dbo].[ApplicationManagers]
                      SET [CompanyName] = @CompanyName, [ProjectName] = @ProjectName, [Comments] = @Comments, [CompanyTIN] = @CompanyTIN, [ProjectCode] = @ProjectCode, [EvaluationStatus] = @EvaluationStatus, [MobileNo] = @MobileNo, [FullName] = @FullName, [InvoiceID] = @InvoiceID, [Station] = @Station, [Currency] = @Currency, [StartDate] = @StartDate, [CreatedDate] = @CreatedDate, [Expiredate] = @Expiredate, [Amount] = @Amount, [ControlNo] = @ControlNo, [UpdatedDate] = @UpdatedDate, [PaymentStatus] = @PaymentStatus, [CompanyEmail] = @CompanyEmail, [ReceiptNo] = @ReceiptNo, [PayedDate] = @PayedDate, [GePGComment] = @GePGComment, [CertificateNo] = @CertificateNo, [ServiceName] = @ServiceName
                      WHERE ([ApplicationID] = @ApplicationID)"
            );
            
            // Removes one application by id. No foreign key points at ApplicationManagers, so the
            // delete is never blocked and cascades to nothing. DefferementHistories rows holding
            // the same ApplicationID stay.
            CreateStoredProcedure(
                "dbo.ApplicationManager_Delete",
                p => new
                    {
                        ApplicationID = p.Long(),
                    },
                body:
                    @"DELETE [dbo].[ApplicationManagers]
                      WHERE ([ApplicationID] = @ApplicationID)"
            );
            
            // The caller supplies the CompanyTIN key, so instead of using scope_identity() the
            // procedure finds the new row by that TIN and returns its CompanyID identity for EF to
            // store. A TIN that already exists violates the primary key. A TIN with no matching
            // InvestorProfileExternals key violates the foreign key. Either failure stops the
            // insert. The @@ROWCOUNT check keeps the SELECT from returning a row when nothing was
            // inserted.
            CreateStoredProcedure(
                "dbo.Add_CompanyProfileExternal",
                p => new
                    {
                        CompanyTIN = p.String(maxLength: 40),
                        CompanyName = p.String(maxLength: 50),
                        CompanyEmail = p.String(),
                        StepName = p.String(),
                        LandMarkType = p.String(),
                        PlotNumber = p.String(),
                        HouseNo = p.String(),
                        Area = p.String(),
                        LandMarkDescription = p.String(),
                        Street = p.String(),
                        Ward = p.String(),
                        ReportingStatus = p.String(),
                        StrategicInvestor = p.Boolean(),
                        Telephone = p.String(),
                        Category = p.String(),
                        PostalAddress = p.String(),
                        BlockPlotNumber = p.String(maxLength: 255),
                        PhysicalAddress = p.String(maxLength: 255),
                        CompanyCode = p.String(maxLength: 255),
                        Latitude = p.Single(),
                        longitude = p.Single(),
                        CompanyMobile = p.String(),
                        CompanyType = p.String(maxLength: 255),
                        Region = p.String(maxLength: 255),
                        District = p.String(maxLength: 255),
                        AddedBy = p.String(),
                        OperatingStatus = p.String(maxLength: 255),
                        IncorpCertNo = p.String(),
                        AreaType = p.String(),
                        CleaningStatus = p.String(),
                        IncorpCertDate = p.DateTime(storeType: "datetime2"),
                        LastLoginDate = p.DateTime(storeType: "datetime2"),
                        CreatedDate = p.DateTime(storeType: "datetime2"),
                        UpdatedBy = p.String(),
                    },
                body:
                    @"INSERT [dbo].[CompanyProfileExternals]([CompanyTIN], [CompanyName], [CompanyEmail], [StepName], [LandMarkType], [PlotNumber], [HouseNo], [Area], [LandMarkDescription], [Street], [Ward], [ReportingStatus], [StrategicInvestor], [Telephone], [Category], [PostalAddress], [BlockPlotNumber], [PhysicalAddress], [CompanyCode], [Latitude], [longitude], [CompanyMobile], [CompanyType], [Region], [District], [AddedBy], [OperatingStatus], [IncorpCertNo], [AreaType], [CleaningStatus], [IncorpCertDate], [LastLoginDate], [CreatedDate], [UpdatedBy])
                      VALUES (@CompanyTIN, @CompanyName, @CompanyEmail, @StepName, @LandMarkType, @PlotNumber, @HouseNo, @Area, @LandMarkDescription, @Street, @Ward, @ReportingStatus, @StrategicInvestor, @Telephone, @Category, @PostalAddress, @BlockPlotNumber, @PhysicalAddress, @CompanyCode, @Latitude, @longitude, @CompanyMobile, @CompanyType, @Region, @District, @AddedBy, @OperatingStatus, @IncorpCertNo, @AreaType, @CleaningStatus, @IncorpCertDate, @LastLoginDate, @CreatedDate, @UpdatedBy)
                      
                      SELECT t0.[CompanyID]
                      FROM [dbo].[CompanyProfileExternals] AS t0
                      WHERE @@ROWCOUNT > 0 AND t0.[CompanyTIN] = @CompanyTIN"
            );
            
            // Finds the row by CompanyTIN and overwrites every other column except CompanyID,
            // which SQL Server won't update because it is an identity column. The TIN itself can't
            // change here. A new TIN would need a delete plus an insert. That delete is blocked
            // while ApplicationManagers or StepsManagements rows point at the old TIN, and the
            // cascading key would also remove its shareholder rows.
            CreateStoredProcedure(
                "dbo.Update_CompanyProfileExternal",
                p => new
                    {
                        CompanyTIN = p.String(maxLength: 40),
                        CompanyID = p.Int(),
                        CompanyName = p.String(maxLength: 50),
                        CompanyEmail = p.String(),
                        StepName = p.String(),
                        LandMarkType = p.String(),
                        PlotNumber = p.String(),
                        HouseNo = p.String(),
                        Area = p.String(),
                        LandMarkDescription = p.String(),
                        Street = p.String(),
                        Ward = p.String(),
                        ReportingStatus = p.String(),
                        StrategicInvestor = p.Boolean(),
                        Telephone = p.String(),
                        Category = p.String(),
                        PostalAddress = p.String(),
                        BlockPlotNumber = p.String(maxLength: 255),
                        PhysicalAddress = p.String(maxLength: 255),
                        CompanyCode = p.String(maxLength: 255),
                        Latitude = p.Single(),
                        longitude = p.Single(),
                        CompanyMobile = p.String(),
                        CompanyType = p.String(maxLength: 255),
                        Region = p.String(maxLength: 255),
                        District = p.String(maxLength: 255),
                        AddedBy = p.String(),
                        OperatingStatus = p.String(maxLength: 255),
                        IncorpCertNo = p.String(),
                        AreaType = p.String(),
                        CleaningStatus = p.String(),
                        IncorpCertDate = p.DateTime(storeType: "datetime2"),
                        LastLoginDate = p.DateTime(storeType: "datetime2"),
                        CreatedDate = p.DateTime(storeType: "datetime2"),
                        UpdatedBy = p.String(),
                    },
                body:
                    @"UPDATE [dbo].[CompanyProfileExternals]
                      SET [CompanyName] = @CompanyName, [CompanyEmail] = @CompanyEmail, [StepName] = @StepName, [LandMarkType] = @LandMarkType, [PlotNumber] = @PlotNumber, [HouseNo] = @HouseNo, [Area] = @Area, [LandMarkDescription] = @LandMarkDescription, [Street] = @Street, [Ward] = @Ward, [ReportingStatus] = @ReportingStatus, [StrategicInvestor] = @StrategicInvestor, [Telephone] = @Telephone, [Category] = @Category, [PostalAddress] = @PostalAddress, [BlockPlotNumber] = @BlockPlotNumber, [PhysicalAddress] = @PhysicalAddress, [CompanyCode] = @CompanyCode, [Latitude] = @Latitude, [longitude] = @longitude, [CompanyMobile] = @CompanyMobile, [CompanyType] = @CompanyType, [Region] = @Region, [District] = @District, [AddedBy] = @AddedBy, [OperatingStatus] = @OperatingStatus, [IncorpCertNo] = @IncorpCertNo, [AreaType] = @AreaType, [CleaningStatus] = @CleaningStatus, [IncorpCertDate] = @IncorpCertDate, [LastLoginDate] = @LastLoginDate, [CreatedDate] = @CreatedDate, [UpdatedBy] = @UpdatedBy
                      WHERE ([CompanyTIN] = @CompanyTIN)"
            );
            
            // The delete fails if any ApplicationManagers or StepsManagements row still references
            // the TIN, because those keys don't cascade. Otherwise it removes the company together
            // with every CompanyShareholderExternals row for it. For example, deleting a company
            // with 3 shareholders and no applications or steps removes 4 rows.
            CreateStoredProcedure(
                "dbo.CompanyProfileExternal_Delete",
                p => new
                    {
                        CompanyTIN = p.String(maxLength: 40),
                    },
                body:
                    @"DELETE [dbo].[CompanyProfileExternals]
                      WHERE ([CompanyTIN] = @CompanyTIN)"
            );
            
            // Follows the same pattern as the company insert: the email key comes from the caller,
            // so the new InvestorID is read back by matching CompanyEmail. A duplicate email fails
            // the primary key. Company, application and step rows that refer to this key can only
            // be inserted after it exists.
            CreateStoredProcedure(
                "dbo.Add_InvestorProfileExternal",
                p => new
                    {
                        CompanyEmail = p.String(maxLength: 40),
                        NIDAOrPassport = p.String(),
                        Nationality = p.String(),
                        AlternativeEmail = p.String(maxLength: 40),
                        CompanyTIN = p.String(),
                        FirstName = p.String(maxLength: 15),
                        MiddleName = p.String(maxLength: 15),
                        LastName = p.String(maxLength: 15),
                        CompanyName = p.String(),
                        LoginPassword = p.String(),
                        Mobile = p.String(maxLength: 10),
                        Position = p.String(),
                        Status = p.Boolean(),
                        VerificationStatus = p.String(),
                        CreatedDate = p.DateTime(storeType: "datetime2"),
                        UpdatedDate = p.DateTime(storeType: "datetime2"),
                    },
                body:
                    @"INSERT [dbo].[InvestorProfileExternals]([CompanyEmail], [NIDAOrPassport], [Nationality], [AlternativeEmail], [CompanyTIN], [FirstName], [MiddleName], [LastName], [CompanyName], [LoginPassword], [Mobile], [Position], [Status], [VerificationStatus], [CreatedDate], [UpdatedDate])
                      VALUES (@CompanyEmail, @NIDAOrPassport, @Nationality, @AlternativeEmail, @CompanyTIN, @FirstName, @MiddleName, @LastName, @CompanyName, @LoginPassword, @Mobile, @Position, @Status, @VerificationStatus, @CreatedDate, @UpdatedDate)
                      
                      SELECT t0.[InvestorID]
                      FROM [dbo].[InvestorProfileExternals] AS t0
                      WHERE @@ROWCOUNT > 0 AND t0.[CompanyEmail] = @CompanyEmail"
            );
            
            // Matches the row on CompanyEmail and writes every other column except InvestorID,
            // which SQL Server won't update because it is an identity column. The email itself
            // can't be changed here, because it is the key and other tables refer to it.
            CreateStoredProcedure(
                "dbo.Update_InvestorProfilexternal",
                p => new
                    {
                        CompanyEmail = p.String(maxLength: 40),
                        NIDAOrPassport = p.String(),
                        Nationality = p.String(),
                        AlternativeEmail = p.String(maxLength: 40),
                        InvestorID = p.Int(),
                        CompanyTIN = p.String(),
                        FirstName = p.String(maxLength: 15),
                        MiddleName = p.String(maxLength: 15),
                        LastName = p.String(maxLength: 15),
                        CompanyName = p.String(),
                        LoginPassword = p.String(),
                        Mobile = p.String(maxLength: 10),
                        Position = p.String(),
                        Status = p.Boolean(),
                        VerificationStatus = p.String(),
                        CreatedDate = p.DateTime(storeType: "datetime2"),
                        UpdatedDate = p.DateTime(storeType: "datetime2"),
                    },
                body:
                    @"UPDATE [dbo].[InvestorProfileExternals]
                      SET [NIDAOrPassport] = @NIDAOrPassport, [Nationality] = @Nationality, [AlternativeEmail] = @AlternativeEmail, [CompanyTIN] = @CompanyTIN, [FirstName] = @FirstName, [MiddleName] = @MiddleName, [LastName] = @LastName, [CompanyName] = @CompanyName, [LoginPassword] = @LoginPassword, [Mobile] = @Mobile, [Position] = @Position, [Status] = @Status, [VerificationStatus] = @VerificationStatus, [CreatedDate] = @CreatedDate, [UpdatedDate] = @UpdatedDate
                      WHERE ([CompanyEmail] = @CompanyEmail)"
            );
            
            // Fails while any CompanyProfileExternals, ApplicationManagers or StepsManagements row
            // refers to this key, because none of those three foreign keys cascades. Those rows
            // must be deleted or pointed elsewhere first.
            CreateStoredProcedure(
                "dbo.InvestorProfileExternal_Delete",
                p => new
                    {
                        CompanyEmail = p.String(maxLength: 40),
                    },
                body:
                    @"DELETE [dbo].[InvestorProfileExternals]
                      WHERE ([CompanyEmail] = @CompanyEmail)"
            );
            
            // A standard identity insert: the new int AttachmentID comes from scope_identity(), is
            // held in a variable and is then selected as the only result column. The table has no
            // foreign keys, so only a failure of the insert itself stops a row being added. A null
            // UploadedDate is one such failure, because that column is required.
            CreateStoredProcedure(
                "dbo.Add_Attachments",
                p => new
                    {
                        AttachmentName = p.String(),
                        AttachmentPath = p.String(),
                        ProjectCode = p.String(),
                        UploadedBy = p.String(),
                        UploadedDate = p.DateTime(storeType: "datetime2"),
                    },
                body:
                    @"INSERT [dbo].[Attachments]([AttachmentName], [AttachmentPath], [ProjectCode], [UploadedBy], [UploadedDate])
                      VALUES (@AttachmentName, @AttachmentPath, @ProjectCode, @UploadedBy, @UploadedDate)
                      
                      DECLARE @AttachmentID int
                      SELECT @AttachmentID = [AttachmentID]
                      FROM [dbo].[Attachments]
                      WHERE @@ROWCOUNT > 0 AND [AttachmentID] = scope_identity()
                      
                      SELECT t0.[AttachmentID]
                      FROM [dbo].[Attachments] AS t0
                      WHERE @@ROWCOUNT > 0 AND t0.[AttachmentID] = @AttachmentID"
            );
            
            // Rewrites the name, path, project code, uploader and date of one attachment by id.
            // Only the database row changes; nothing here touches any file the path may name.
            CreateStoredProcedure(
                "dbo.Update_Attachments",
                p => new
                    {
                        AttachmentID = p.Int(),
                        AttachmentName = p.String(),
                        AttachmentPath = p.String(),
                        ProjectCode = p.String(),
                        UploadedBy = p.String(),
                        UploadedDate = p.DateTime(storeType: "datetime2"),
                    },
                body:
                    @"UPDATE [dbo].[Attachments]
                      SET [AttachmentName] = @AttachmentName, [AttachmentPath] = @AttachmentPath, [ProjectCode] = @ProjectCode, [UploadedBy] = @UploadedBy, [UploadedDate] = @UploadedDate
                      WHERE ([AttachmentID] = @AttachmentID)"
            );
            
            // Deletes only the row. No file is removed, and nothing references attachments, so the
            // delete never cascades and is never blocked.
            CreateStoredProcedure(
                "dbo.Attachments_Delete",
                p => new
                    {
                        AttachmentID = p.Int(),
                    },
                body:
                    @"DELETE [dbo].[Attachments]
                      WHERE ([AttachmentID] = @AttachmentID)"
            );
            
            // Inserts all 30 non-key columns and returns the new AmendmentID taken from
            // scope_identity(). The table has no foreign keys, so CompanyTIN and ProjectID are
            // accepted even when no matching company or project exists. A null for any of the nine
            // flags or six dates fails on its required column.
            CreateStoredProcedure(
                "dbo.Add_CompanyAmmendment",
                p => new
                    {
                        CompanyTIN = p.String(),
                        ProjectID = p.Long(),
                        ChangeofCompanyName = p.Boolean(),
                        ProjectName = p.String(),
                        ProjectCode = p.String(),
                        ChangeofMajorityShare = p.Boolean(),
                        ChangeOfAddress = p.Boolean(),
                        ChangeOfLocation = p.Boolean(),
                        ChangeofShareholders = p.Boolean(),
                        ChangeofImplementationPeriod = p.Boolean(),
                        LostCertificate = p.Boolean(),
                        CancellingProject = p.Boolean(),
                        ReIssueCertificate = p.Boolean(),
                        ProcessingStatus = p.String(),
                        CurrentlyWith = p.String(),
                        ApprovalStatus = p.String(),
                        CompanyName = p.String(),
                        ApprovedBy = p.String(),
                        UpdatedBy = p.String(),
                        CommentOfficer = p.String(),
                        CommentDIF = p.String(),
                        CommentEXD = p.String(),
                        LoadgeBy = p.String(),
                        UpdatedDate = p.DateTime(storeType: "datetime2"),
                        PaymentDate = p.DateTime(storeType: "datetime2"),
                        ApprovedDate = p.DateTime(storeType: "datetime2"),
                        CreatedDate = p.DateTime(storeType: "datetime2"),
                        CertificateNo = p.String(),
                        IssuedDate = p.DateTime(storeType: "datetime2"),
                        EvaluationDate = p.DateTime(storeType: "datetime2"),
                    },
                body:
                    @"INSERT [dbo].[CompanyAmmendments]([CompanyTIN], [ProjectID], [ChangeofCompanyName], [ProjectName], [ProjectCode], [ChangeofMajorityShare], [ChangeOfAddress], [ChangeOfLocation], [ChangeofShareholders], [ChangeofImplementationPeriod], [LostCertificate], [CancellingProject], [ReIssueCertificate], [ProcessingStatus], [CurrentlyWith], [ApprovalStatus], [CompanyName], [ApprovedBy], [UpdatedBy], [CommentOfficer], [CommentDIF], [CommentEXD], [LoadgeBy], [UpdatedDate], [PaymentDate], [ApprovedDate], [CreatedDate], [CertificateNo], [IssuedDate], [EvaluationDate])
                      VALUES (@CompanyTIN, @ProjectID, @ChangeofCompanyName, @ProjectName, @ProjectCode, @ChangeofMajorityShare, @ChangeOfAddress, @ChangeOfLocation, @ChangeofShareholders, @ChangeofImplementationPeriod, @LostCertificate, @CancellingProject, @ReIssueCertificate, @ProcessingStatus, @CurrentlyWith, @ApprovalStatus, @CompanyName, @ApprovedBy, @UpdatedBy, @CommentOfficer, @CommentDIF, @CommentEXD, @LoadgeBy, @UpdatedDate, @PaymentDate, @ApprovedDate, @CreatedDate, @CertificateNo, @IssuedDate, @EvaluationDate)
                      
                      DECLARE @AmendmentID int
                      SELECT @AmendmentID = [AmendmentID]
                      FROM [dbo].[CompanyAmmendments]
                      WHERE @@ROWCOUNT > 0 AND [AmendmentID] = scope_identity()
                      
                      SELECT t0.[AmendmentID]
                      FROM [dbo].[CompanyAmmendments] AS t0
                      WHERE @@ROWCOUNT > 0 AND t0.[AmendmentID] = @AmendmentID"
            );
            
            // Overwrites all 30 columns for the row matched by AmendmentID, including CompanyTIN
            // and ProjectID. One call can therefore move an amendment to another company or
            // project, with no key check. The identity key itself doesn't change.
            CreateStoredProcedure(
                "dbo.Update_CompanyAmmendment",
                p => new
                    {
                        AmendmentID = p.Int(),
                        CompanyTIN = p.String(),
                        ProjectID = p.Long(),
                        ChangeofCompanyName = p.Boolean(),
                        ProjectName = p.String(),
                        ProjectCode = p.String(),
                        ChangeofMajorityShare = p.Boolean(),
                        ChangeOfAddress = p.Boolean(),
                        ChangeOfLocation = p.Boolean(),
                        ChangeofShareholders = p.Boolean(),
                        ChangeofImplementationPeriod = p.Boolean(),
                        LostCertificate = p.Boolean(),
                        CancellingProject = p.Boolean(),
                        ReIssueCertificate = p.Boolean(),
                        ProcessingStatus = p.String(),
                        CurrentlyWith = p.String(),
                        ApprovalStatus = p.String(),
                        CompanyName = p.String(),
                        ApprovedBy = p.String(),
                        UpdatedBy = p.String(),
                        CommentOfficer = p.String(),
                        CommentDIF = p.String(),
                        CommentEXD = p.String(),
                        LoadgeBy = p.String(),
                        UpdatedDate = p.DateTime(storeType: "datetime2"),
                        PaymentDate = p.DateTime(storeType: "datetime2"),
                        ApprovedDate = p.DateTime(storeType: "datetime2"),
                        CreatedDate = p.DateTime(storeType: "datetime2"),
                        CertificateNo = p.String(),
                        IssuedDate = p.DateTime(storeType: "datetime2"),
                        EvaluationDate = p.DateTime(storeType: "datetime2"),
                    },
                body:
                    @"UPDATE [dbo].[CompanyAmmendments]
                      SET [CompanyTIN] = @CompanyTIN, [ProjectID] = @ProjectID, [ChangeofCompanyName] = @ChangeofCompanyName, [ProjectName] = @ProjectName, [ProjectCode] = @ProjectCode, [ChangeofMajorityShare] = @ChangeofMajorityShare, [ChangeOfAddress] = @ChangeOfAddress, [ChangeOfLocation] = @ChangeOfLocation, [ChangeofShareholders] = @ChangeofShareholders, [ChangeofImplementationPeriod] = @ChangeofImplementationPeriod, [LostCertificate] = @LostCertificate, [CancellingProject] = @CancellingProject, [ReIssueCertificate] = @ReIssueCertificate, [ProcessingStatus] = @ProcessingStatus, [CurrentlyWith] = @CurrentlyWith, [ApprovalStatus] = @ApprovalStatus, [CompanyName] = @CompanyName, [ApprovedBy] = @ApprovedBy, [UpdatedBy] = @UpdatedBy, [CommentOfficer] = @CommentOfficer, [CommentDIF] = @CommentDIF, [CommentEXD] = @CommentEXD, [LoadgeBy] = @LoadgeBy, [UpdatedDate] = @UpdatedDate, [PaymentDate] = @PaymentDate, [ApprovedDate] = @ApprovedDate, [CreatedDate] = @CreatedDate, [CertificateNo] = @CertificateNo, [IssuedDate] = @IssuedDate, [EvaluationDate] = @EvaluationDate
                      WHERE ([AmendmentID] = @AmendmentID)"
            );
            
            // Removes one amendment by id. No table references CompanyAmmendments, and
            // CompanyAmmendmentExternals rows with the same number are untouched.
            CreateStoredProcedure(
                "dbo.CompanyAmmendment_Delete",
                p => new
                    {
                        AmendmentID = p.Int(),
                    },
                body:
                    @"DELETE [dbo].[CompanyAmmendments]
                      WHERE ([AmendmentID] = @AmendmentID)"
            );
            
            // Uses the same identity-return pattern as Add_CompanyAmmendment, against a table with
            // its own AmendmentID sequence. For example, if CompanyAmmendments already holds ids 1
            // to 5 and this table is empty, the first row here still gets 1. Equal ids in the two
            // tables are therefore no evidence of a shared request. The insert covers 35 columns,
            // seven of them required dates.
            CreateStoredProcedure(
                "dbo.Add_CompanyAmmendmentExternal",
                p => new
                    {
                        CompanyTIN = p.String(),
                        AssignedStatus = p.String(),
                        AssignedDate = p.DateTime(storeType: "datetime2"),
                        AssignedTo = p.String(),
                        PVVCommentOfficer = p.String(),
                        DIFEXDComment = p.String(),
                        EXDCommentDIF = p.String(),
                        PVVCommentDIF = p.String(),
                        PVVCommentEXD = p.String(),
                        PVVReportingDate = p.DateTime(storeType: "datetime2"),
                        PaymentDate = p.DateTime(storeType: "datetime2"),
                        DefferedReason = p.String(),
                        ProjectCode = p.String(),
                        ProjectName = p.String(),
                        ProjectID = p.Long(),
                        ChangeofCompanyName = p.Boolean(),
                        ChangeofMajorityShare = p.Boolean(),
                        ChangeOfAddress = p.Boolean(),
                        ChangeOfLocation = p.Boolean(),
                        ChangeofShareholders = p.Boolean(),
                        ChangeofImplementationPeriod = p.Boolean(),
                        LostCertificate = p.Boolean(),
                        CancellingProject = p.Boolean(),
                        ReIssueCertificate = p.Boolean(),
                        ApprovalStatus = p.String(),
                        Reason = p.String(),
                        CompanyName = p.String(),
                        ApprovedBy = p.String(),
                        UpdatedBy = p.String(),
                        CertificateNo = p.String(),
                        LoadgeBy = p.String(),
                        UpdatedDate = p.DateTime(storeType: "datetime2"),
                        ApprovedDate = p.DateTime(storeType: "datetime2"),
                        CreatedDate = p.DateTime(storeType: "datetime2"),
                        IssuedDate = p.DateTime(storeType: "datetime2"),
                    },
                body:
                    @"INSERT [dbo].[CompanyAmmendmentExternals]([CompanyTIN], [AssignedStatus], [AssignedDate], [AssignedTo], [PVVCommentOfficer], [DIFEXDComment], [EXDCommentDIF], [PVVCommentDIF], [PVVCommentEXD], [PVVReportingDate], [PaymentDate], [DefferedReason], [ProjectCode], [ProjectName], [ProjectID], [ChangeofCompanyName], [ChangeofMajorityShare], [ChangeOfAddress], [ChangeOfLocation], [ChangeofShareholders], [ChangeofImplementationPeriod], [LostCertificate], [CancellingProject], [ReIssueCertificate], [ApprovalStatus], [Reason], [CompanyName], [ApprovedBy], [UpdatedBy], [CertificateNo], [LoadgeBy], [UpdatedDate], [ApprovedDate], [CreatedDate], [IssuedDate])
                      VALUES (@CompanyTIN, @AssignedStatus, @AssignedDate, @AssignedTo, @PVVCommentOfficer, @DIFEXDComment, @EXDCommentDIF, @PVVCommentDIF, @PVVCommentEXD, @PVVReportingDate, @PaymentDate, @DefferedReason, @ProjectCode, @ProjectName, @ProjectID, @ChangeofCompanyName, @ChangeofMajorityShare, @ChangeOfAddress, @ChangeOfLocation, @ChangeofShareholders, @ChangeofImplementationPeriod, @LostCertificate, @CancellingProject, @ReIssueCertificate, @ApprovalStatus, @Reason, @CompanyName, @ApprovedBy, @UpdatedBy, @CertificateNo, @LoadgeBy, @UpdatedDate, @ApprovedDate, @CreatedDate, @IssuedDate)
                      
                      DECLARE @AmendmentID int
                      SELECT @AmendmentID = [AmendmentID]
                      FROM [dbo].[CompanyAmmendmentExternals]
                      WHERE @@ROWCOUNT > 0 AND [AmendmentID] = scope_identity()
                      
                      SELECT t0.[AmendmentID]
                      FROM [dbo].[CompanyAmmendmentExternals] AS t0
                      WHERE @@ROWCOUNT > 0 AND t0.[AmendmentID] = @AmendmentID"
            );
            
            // Overwrites all 35 non-key columns by AmendmentID. Assignment fields such as
            // AssignedTo and AssignedStatus can only be changed by writing the whole row, so a
            // caller changing one field must send the current values of all the others.
            CreateStoredProcedure(
                "dbo.Update_CompanyAmmendmentExternal",
                p => new
                    {
                        AmendmentID = p.Int(),
                        CompanyTIN = p.String(),
                        AssignedStatus = p.String(),
                        AssignedDate = p.DateTime(storeType: "datetime2"),
                        AssignedTo = p.String(),
                        PVVCommentOfficer = p.String(),
                        DIFEXDComment = p.String(),
                        EXDCommentDIF = p.String(),
                        PVVCommentDIF = p.String(),
                        PVVCommentEXD = p.String(),
                        PVVReportingDate = p.DateTime(storeType: "datetime2"),
                        PaymentDate = p.DateTime(storeType: "datetime2"),
                        DefferedReason = p.String(),
                        ProjectCode = p.String(),
                        ProjectName = p.String(),
                        ProjectID = p.Long(),
                        ChangeofCompanyName = p.Boolean(),
                        ChangeofMajorityShare = p.Boolean(),
                        ChangeOfAddress = p.Boolean(),
                        ChangeOfLocation = p.Boolean(),
                        ChangeofShareholders = p.Boolean(),
                        ChangeofImplementationPeriod = p.Boolean(),
                        LostCertificate = p.Boolean(),
                        CancellingProject = p.Boolean(),
                        ReIssueCertificate = p.Boolean(),
                        ApprovalStatus = p.String(),
                        Reason = p.String(),
                        CompanyName = p.String(),
                        ApprovedBy = p.String(),
                        UpdatedBy = p.String(),
                        CertificateNo = p.String(),
                        LoadgeBy = p.String(),
                        UpdatedDate = p.DateTime(storeType: "datetime2"),
                        ApprovedDate = p.DateTime(storeType: "datetime2"),
                        CreatedDate = p.DateTime(storeType: "datetime2"),
                        IssuedDate = p.DateTime(storeType: "datetime2"),
                    },
                body:
                    @"UPDATE [dbo].[CompanyAmmendmentExternals]
                      SET [CompanyTIN] = @CompanyTIN, [AssignedStatus] = @AssignedStatus, [AssignedDate] = @AssignedDate, [AssignedTo] = @AssignedTo, [PVVCommentOfficer] = @PVVCommentOfficer, [DIFEXDComment] = @DIFEXDComment, [EXDCommentDIF] = @EXDCommentDIF, [PVVCommentDIF] = @PVVCommentDIF, [PVVCommentEXD] = @PVVCommentEXD, [PVVReportingDate] = @PVVReportingDate, [PaymentDate] = @PaymentDate, [DefferedReason] = @DefferedReason, [ProjectCode] = @ProjectCode, [ProjectName] = @ProjectName, [ProjectID] = @ProjectID, [ChangeofCompanyName] = @ChangeofCompanyName, [ChangeofMajorityShare] = @ChangeofMajorityShare, [ChangeOfAddress] = @ChangeOfAddress, [ChangeOfLocation] = @ChangeOfLocation, [ChangeofShareholders] = @ChangeofShareholders, [ChangeofImplementationPeriod] = @ChangeofImplementationPeriod, [LostCertificate] = @LostCertificate, [CancellingProject] = @CancellingProject, [ReIssueCertificate] = @ReIssueCertificate, [ApprovalStatus] = @ApprovalStatus, [Reason] = @Reason, [CompanyName] = @CompanyName, [ApprovedBy] = @ApprovedBy, [UpdatedBy] = @UpdatedBy, [CertificateNo] = @CertificateNo, [LoadgeBy] = @LoadgeBy, [UpdatedDate] = @UpdatedDate, [ApprovedDate] = @ApprovedDate, [CreatedDate] = @CreatedDate, [IssuedDate] = @IssuedDate
                      WHERE ([AmendmentID] = @AmendmentID)"
            );
            
            // Removes only this row. No other table has a key pointing at
            // CompanyAmmendmentExternals, so the delete neither cascades nor is blocked.
            CreateStoredProcedure(
                "dbo.CompanyAmmendmentExternal_Delete",
                p => new
                    {
                        AmendmentID = p.Int(),
                    },
                body:
                    @"DELETE [dbo].[CompanyAmmendmentExternals]
                      WHERE ([AmendmentID] = @AmendmentID)"
            );
            
            // Inserts one shareholder and returns the new ShareholderID from scope_identity().
            // CompanyTIN must match an existing CompanyProfileExternals key, or the foreign key
            // rejects the row. SharePercent arrives as a real, so a value such as 33.33 is held
            // only to about seven significant digits.
            CreateStoredProcedure(
                "dbo.Add_CompanyShareholder",
                p => new
                    {
                        CompanyTIN = p.String(maxLength: 40),
                        FirstName = p.String(maxLength: 255),
                        MiddleName = p.String(),
                        LastName = p.String(),
                        ShareStatus = p.String(),
                        Country = p.String(),
                        CategoryofShares = p.String(),
                        TypeofShare = p.String(),
                        SharePercent = p.Single(),
                        NIDAorPassport = p.String(),
                        AddedBy = p.String(),
                        UpdatedBy = p.String(),
                        CreatedDate = p.DateTime(storeType: "datetime2"),
                        UpdatedDate = p.DateTime(storeType: "datetime2"),
                    },
                body:
                    @"INSERT [dbo].[CompanyShareholderExternals]([CompanyTIN], [FirstName], [MiddleName], [LastName], [ShareStatus], [Country], [CategoryofShares], [TypeofShare], [SharePercent], [NIDAorPassport], [AddedBy], [UpdatedBy], [CreatedDate], [UpdatedDate])
                      VALUES (@CompanyTIN, @FirstName, @MiddleName, @LastName, @ShareStatus, @Country, @CategoryofShares, @TypeofShare, @SharePercent, @NIDAorPassport, @AddedBy, @UpdatedBy, @CreatedDate, @UpdatedDate)
                      
                      DECLARE @ShareholderID int
                      SELECT @ShareholderID = [ShareholderID]
                      FROM [dbo].[CompanyShareholderExternals]
                      WHERE @@ROWCOUNT > 0 AND [ShareholderID] = scope_identity()
                      
                      SELECT t0.[ShareholderID]
                      FROM [dbo].[CompanyShareholderExternals] AS t0
                      WHERE @@ROWCOUNT > 0 AND t0.[ShareholderID] = @ShareholderID"
            );
            
            // Overwrites every non-key column by ShareholderID. Changing CompanyTIN moves the
            // shareholder to another company, and the new TIN must again exist in
            // CompanyProfileExternals.
            CreateStoredProcedure(
                "dbo.Update_CompanyShareholder",
                p => new
                    {
                        ShareholderID = p.Int(),
                        CompanyTIN = p.String(maxLength: 40),
                        FirstName = p.String(maxLength: 255),
                        MiddleName = p.String(),
                        LastName = p.String(),
                        ShareStatus = p.String(),
                        Country = p.String(),
                        CategoryofShares = p.String(),
                        TypeofShare = p.String(),
                        SharePercent = p.Single(),
                        NIDAorPassport = p.String(),
                        AddedBy = p.String(),
                        UpdatedBy = p.String(),
                        CreatedDate = p.DateTime(storeType: "datetime2"),
                        UpdatedDate = p.DateTime(storeType: "datetime2"),
                    },
                body:
                    @"UPDATE [dbo].[CompanyShareholderExternals]
                      SET [CompanyTIN] = @CompanyTIN, [FirstName] = @FirstName, [MiddleName] = @MiddleName, [LastName] = @LastName, [ShareStatus] = @ShareStatus, [Country] = @Country, [CategoryofShares] = @CategoryofShares, [TypeofShare] = @TypeofShare, [SharePercent] = @SharePercent, [NIDAorPassport] = @NIDAorPassport, [AddedBy] = @AddedBy, [UpdatedBy] = @UpdatedBy, [CreatedDate] = @CreatedDate, [UpdatedDate] = @UpdatedDate
                      WHERE ([ShareholderID] = @ShareholderID)"
            );
            
            // Deletes one shareholder by id. A company's shareholders are also removed without
            // this procedure when the company itself is deleted, through the cascading key.
            CreateStoredProcedure(
                "dbo.CompanyShareholderExternal_Delete",
                p => new
                    {
                        ShareholderID = p.Int(),
                    },
                body:
                    @"DELETE [dbo].[CompanyShareholderExternals]
                      WHERE ([ShareholderID] = @ShareholderID)"
            );
            
            // Inserts one project and returns its bigint ProjectID through scope_identity(), held
            // in a bigint variable to match the column. The parameters carry the same length caps
            // as the columns they fill. A null for any required column, such as Sector, Telephone
            // or the four head counts, fails the insert.
            CreateStoredProcedure(
                "dbo.Add_ProjectProfileExternal",
                p => new
                    {
                        ProjectCode = p.String(),
                        ProjectName = p.String(),
                        CompanyTIN = p.String(),
                        MainActivity = p.String(),
                        ProductionCapacity = p.String(),
                        CompanyName = p.String(maxLength: 255),
                        ContactEmail = p.String(),
                        StepName = p.String(),
                        ServiceName = p.String(),
                        LandMarkType = p.String(),
                        PlotNumber = p.String(maxLength: 10),
                        HouseNo = p.String(maxLength: 10),
                        Area = p.String(maxLength: 20),
                        LandMarkDescription = p.String(maxLength: 20),
                        Ward = p.String(),
                        Street = p.String(),
                        Sector = p.String(),
                        SubSector = p.String(),
                        UnitMeasure = p.String(),
                        TypeofOwnership = p.String(),
                        MenForeign = p.Long(),
                        WomenForeign = p.Long(),
                        MenLocal = p.Long(),
                        WomenLocal = p.Long(),
                        Telephone = p.String(),
                        PostalAddress = p.String(),
                        BlockPlotNumber = p.String(maxLength: 10),
                        ContactMobile = p.String(maxLength: 255),
                        CompanyType = p.String(maxLength: 255),
                        Region = p.String(maxLength: 255),
                        District = p.String(maxLength: 255),
                        AddedBy = p.String(),
                        TICCertificateNo = p.String(),
                        OriginalCOI = p.String(),
                        IssuedDate = p.String(),
                        ContactPerson = p.String(),
                        Title = p.String(),
                        Mobile = p.String(),
                        Email = p.String(),
                        AreaType = p.String(),
                        ApprovalStatus = p.String(),
                        PaymentDate = p.DateTime(storeType: "datetime2"),
                        EvaluationStatus = p.String(),
                        LastUpdateDate = p.DateTime(storeType: "datetime2"),
                        CreatedDate = p.DateTime(storeType: "datetime2"),
                        UpdatedBy = p.String(),
                    },
                body:
                    @"INSERT [dbo].[ProjectProfileExternals]([ProjectCode], [ProjectName], [CompanyTIN], [MainActivity], [ProductionCapacity], [CompanyName], [ContactEmail], [StepName], [ServiceName], [LandMarkType], [PlotNumber], [HouseNo], [Area], [LandMarkDescription], [Ward], [Street], [Sector], [SubSector], [UnitMeasure], [TypeofOwnership], [MenForeign], [WomenForeign], [MenLocal], [WomenLocal], [Telephone], [PostalAddress], [BlockPlotNumber], [ContactMobile], [CompanyType], [Region], [District], [AddedBy], [TICCertificateNo], [OriginalCOI], [IssuedDate], [ContactPerson], [Title], [Mobile], [Email], [AreaType], [ApprovalStatus], [PaymentDate], [EvaluationStatus], [LastUpdateDate], [CreatedDate], [UpdatedBy])
                      VALUES (@ProjectCode, @ProjectName, @CompanyTIN, @MainActivity, @ProductionCapacity, @CompanyName, @ContactEmail, @StepName, @ServiceName, @LandMarkType, @PlotNumber, @HouseNo, @Area, @LandMarkDescription, @Ward, @Street, @Sector, @SubSector, @UnitMeasure, @TypeofOwnership, @MenForeign, @WomenForeign, @MenLocal, @WomenLocal, @Telephone, @PostalAddress, @BlockPlotNumber, @ContactMobile, @CompanyType, @Region, @District, @AddedBy, @TICCertificateNo, @OriginalCOI, @IssuedDate, @ContactPerson, @Title, @Mobile, @Email, @AreaType, @ApprovalStatus, @PaymentDate, @EvaluationStatus, @LastUpdateDate, @CreatedDate, @UpdatedBy)
                      
                      DECLARE @ProjectID bigint
                      SELECT @ProjectID = [ProjectID]
                      FROM [dbo].[ProjectProfileExternals]
                      WHERE @@ROWCOUNT > 0 AND [ProjectID] = scope_identity()
                      
                      SELECT t0.[ProjectID]
                      FROM [dbo].[ProjectProfileExternals] AS t0
                      WHERE @@ROWCOUNT > 0 AND t0.[ProjectID] = @ProjectID"
            );
            
            // Overwrites every column except ProjectID, matched by that id. The key can't change
            // here, so CountryInvestments rows keep pointing at the same project.
            CreateStoredProcedure(
                "dbo.Update_ProjectProfileExternal",
                p => new
                    {
                        ProjectID = p.Long(),
                        ProjectCode = p.String(),
                        ProjectName = p.String(),
                        CompanyTIN = p.String(),
                        MainActivity = p.String(),
                        ProductionCapacity = p.String(),
                        CompanyName = p.String(maxLength: 255),
                        ContactEmail = p.String(),
                        StepName = p.String(),
                        ServiceName = p.String(),
                        LandMarkType = p.String(),
                        PlotNumber = p.String(maxLength: 10),
                        HouseNo = p.String(maxLength: 10),
                        Area = p.String(maxLength: 20),
                        LandMarkDescription = p.String(maxLength: 20),
                        Ward = p.String(),
                        Street = p.String(),
                        Sector = p.String(),
                        SubSector = p.String(),
                        UnitMeasure = p.String(),
                        TypeofOwnership = p.String(),
                        MenForeign = p.Long(),
                        WomenForeign = p.Long(),
                        MenLocal = p.Long(),
                        WomenLocal = p.Long(),
                        Telephone = p.String(),
                        PostalAddress = p.String(),
                        BlockPlotNumber = p.String(maxLength: 10),
                        ContactMobile = p.String(maxLength: 255),
                        CompanyType = p.String(maxLength: 255),
                        Region = p.String(maxLength: 255),
                        District = p.String(maxLength: 255),
                        AddedBy = p.String(),
                        TICCertificateNo = p.String(),
                        OriginalCOI = p.String(),
                        IssuedDate = p.String(),
                        ContactPerson = p.String(),
                        Title = p.String(),
                        Mobile = p.String(),
                        Email = p.String(),
                        AreaType = p.String(),
                        ApprovalStatus = p.String(),
                        PaymentDate = p.DateTime(storeType: "datetime2"),
                        EvaluationStatus = p.String(),
                        LastUpdateDate = p.DateTime(storeType: "datetime2"),
                        CreatedDate = p.DateTime(storeType: "datetime2"),
                        UpdatedBy = p.String(),
                    },
                body:
                    @"UPDATE [dbo].[ProjectProfileExternals]
                      SET [ProjectCode] = @ProjectCode, [ProjectName] = @ProjectName, [CompanyTIN] = @CompanyTIN, [MainActivity] = @MainActivity, [ProductionCapacity] = @ProductionCapacity, [CompanyName] = @CompanyName, [ContactEmail] = @ContactEmail, [StepName] = @StepName, [ServiceName] = @ServiceName, [LandMarkType] = @LandMarkType, [PlotNumber] = @PlotNumber, [HouseNo] = @HouseNo, [Area] = @Area, [LandMarkDescription] = @LandMarkDescription, [Ward] = @Ward, [Street] = @Street, [Sector] = @Sector, [SubSector] = @SubSector, [UnitMeasure] = @UnitMeasure, [TypeofOwnership] = @TypeofOwnership, [MenForeign] = @MenForeign, [WomenForeign] = @WomenForeign, [MenLocal] = @MenLocal, [WomenLocal] = @WomenLocal, [Telephone] = @Telephone, [PostalAddress] = @PostalAddress, [BlockPlotNumber] = @BlockPlotNumber, [ContactMobile] = @ContactMobile, [CompanyType] = @CompanyType, [Region] = @Region, [District] = @District, [AddedBy] = @AddedBy, [TICCertificateNo] = @TICCertificateNo, [OriginalCOI] = @OriginalCOI, [IssuedDate] = @IssuedDate, [ContactPerson] = @ContactPerson, [Title] = @Title, [Mobile] = @Mobile, [Email] = @Email, [AreaType] = @AreaType, [ApprovalStatus] = @ApprovalStatus, [PaymentDate] = @PaymentDate, [EvaluationStatus] = @EvaluationStatus, [LastUpdateDate] = @LastUpdateDate, [CreatedDate] = @CreatedDate, [UpdatedBy] = @UpdatedBy
                      WHERE ([ProjectID] = @ProjectID)"
            );
            
            // Deleting a project also deletes every CountryInvestments row with that ProjectID,
            // through the cascading key. For example, a project with 2 investment rows leaves 3
            // rows fewer after one DELETE. FinancingProfileExternals, DefferementHistories and
            // amendment rows naming the same ProjectID stay, because they have no key to this
            // table.
            CreateStoredProcedure(
                "dbo.ProjectProfileExternal_Delete",
                p => new
                    {
                        ProjectID = p.Long(),
                    },
                body:
                    @"DELETE [dbo].[ProjectProfileExternals]
                      WHERE ([ProjectID] = @ProjectID)"
            );
            
            // Appends one history row and returns DefferedD from scope_identity(). ProjectID and
            // ApplicationID are stored as given, with no check that they exist. ProjectCode must
            // be non-null, because its column is required.
            CreateStoredProcedure(
                "dbo.Add_DefferementHistory",
                p => new
                    {
                        ProjectCode = p.String(),
                        ProjectID = p.Long(),
                        DIFMsg = p.String(),
                        InvestorMsg = p.String(),
                        AddedBy = p.String(),
                        UpdatedBy = p.String(),
                        CompanyName = p.String(),
                        ProjectName = p.String(),
                        ServiceName = p.String(),
                        ApplicationID = p.Long(),
                        CreatedBy = p.String(),
                        ApprovedDate = p.DateTime(storeType: "datetime2"),
                        CreatedDate = p.DateTime(storeType: "datetime2"),
                    },
                body:
                    @"INSERT [dbo].[DefferementHistories]([ProjectCode], [ProjectID], [DIFMsg], [InvestorMsg], [AddedBy], [UpdatedBy], [CompanyName], [ProjectName], [ServiceName], [ApplicationID], [CreatedBy], [ApprovedDate], [CreatedDate])
                      VALUES (@ProjectCode, @ProjectID, @DIFMsg, @InvestorMsg, @AddedBy, @UpdatedBy, @CompanyName, @ProjectName, @ServiceName, @ApplicationID, @CreatedBy, @ApprovedDate, @CreatedDate)
                      
                      DECLARE @DefferedD int
                      SELECT @DefferedD = [DefferedD]
                      FROM [dbo].[DefferementHistories]
                      WHERE @@ROWCOUNT > 0 AND [DefferedD] = scope_identity()
                      
                      SELECT t0.[DefferedD]
                      FROM [dbo].[DefferementHistories] AS t0
                      WHERE @@ROWCOUNT > 0 AND t0.[DefferedD] = @DefferedD"
            );
            
            // Rewrites every column of the history row matched by DefferedD, including the project
            // and application ids it holds.
            CreateStoredProcedure(
                "dbo.Update_DefferementHistory",
                p => new
                    {
                        DefferedD = p.Int(),
                        ProjectCode = p.String(),
                        ProjectID = p.Long(),
                        DIFMsg = p.String(),
                        InvestorMsg = p.String(),
                        AddedBy = p.String(),
                        UpdatedBy = p.String(),
                        CompanyName = p.String(),
                        ProjectName = p.String(),
                        ServiceName = p.String(),
                        ApplicationID = p.Long(),
                        CreatedBy = p.String(),
                        ApprovedDate = p.DateTime(storeType: "datetime2"),
                        CreatedDate = p.DateTime(storeType: "datetime2"),
                    },
                body:
                    @"UPDATE [dbo].[DefferementHistories]
                      SET [ProjectCode] = @ProjectCode, [ProjectID] = @ProjectID, [DIFMsg] = @DIFMsg, [InvestorMsg] = @InvestorMsg, [AddedBy] = @AddedBy, [UpdatedBy] = @UpdatedBy, [CompanyName] = @CompanyName, [ProjectName] = @ProjectName, [ServiceName] = @ServiceName, [ApplicationID] = @ApplicationID, [CreatedBy] = @CreatedBy, [ApprovedDate] = @ApprovedDate, [CreatedDate] = @CreatedDate
                      WHERE ([DefferedD] = @DefferedD)"
            );
            
            // Removes one history row by DefferedD. No table references DefferementHistories, so
            // the delete affects nothing else.
            CreateStoredProcedure(
                "dbo.DefferementHistory_Delete",
                p => new
                    {
                        DefferedD = p.Int(),
                    },
                body:
                    @"DELETE [dbo].[DefferementHistories]
                      WHERE ([DefferedD] = @DefferedD)"
            );
            
            // The code key comes from the caller, so the procedure returns DistrictID by finding
            // the row by DistrictCode rather than through scope_identity(). RegionCode must
            // already exist in Regions. A repeated DistrictCode fails the primary key.
            CreateStoredProcedure(
                "dbo.Add_District",
                p => new
                    {
                        DistrictCode = p.String(maxLength: 128),
                        RegionCode = p.String(maxLength: 128),
                        DistrictName = p.String(),
                        RegionName = p.String(),
                    },
                body:
                    @"INSERT [dbo].[Districts]([DistrictCode], [RegionCode], [DistrictName], [RegionName])
                      VALUES (@DistrictCode, @RegionCode, @DistrictName, @RegionName)
                      
                      SELECT t0.[DistrictID]
                      FROM [dbo].[Districts] AS t0
                      WHERE @@ROWCOUNT > 0 AND t0.[DistrictCode] = @DistrictCode"
            );
            
            // Changing RegionCode moves the district to another region, and the new code must
            // exist in Regions. DistrictCode and the DistrictID identity aren't written. The
            // district's wards follow it, because they refer to DistrictCode, which stays the
            // same.
            CreateStoredProcedure(
                "dbo.Update_District",
                p => new
                    {
                        DistrictCode = p.String(maxLength: 128),
                        DistrictID = p.Long(),
                        RegionCode = p.String(maxLength: 128),
                        DistrictName = p.String(),
                        RegionName = p.String(),
                    },
                body:
                    @"UPDATE [dbo].[Districts]
                      SET [RegionCode] = @RegionCode, [DistrictName] = @DistrictName, [RegionName] = @RegionName
                      WHERE ([DistrictCode] = @DistrictCode)"
            );
            
            // Deletes the district and, through the cascading key on Wards, every one of its
            // wards. For example, a district with 5 wards removes 6 rows.
            CreateStoredProcedure(
                "dbo.District_Delete",
                p => new
                    {
                        DistrictCode = p.String(maxLength: 128),
                    },
                body:
                    @"DELETE [dbo].[Districts]
                      WHERE ([DistrictCode] = @DistrictCode)"
            );
            
            // Uses the same caller-keyed pattern: insert by RegionCode, then select the generated
            // RegionID by that code. A duplicate code fails the primary key.
            CreateStoredProcedure(
                "dbo.Add_Region",
                p => new
                    {
                        RegionCode = p.String(maxLength: 128),
                        RegionName = p.String(),
                    },
                body:
                    @"INSERT [dbo].[Regions]([RegionCode], [RegionName])
                      VALUES (@RegionCode, @RegionName)
                      
                      SELECT t0.[RegionID]
                      FROM [dbo].[Regions] AS t0
                      WHERE @@ROWCOUNT > 0 AND t0.[RegionCode] = @RegionCode"
            );
            
            // Only RegionName can change. RegionCode and the RegionID identity stay as they are,
            // and the RegionName copies held in Districts aren't updated.
            CreateStoredProcedure(
                "dbo.Update_Region",
                p => new
                    {
                        RegionCode = p.String(maxLength: 128),
                        RegionID = p.Long(),
                        RegionName = p.String(),
                    },
                body:
                    @"UPDATE [dbo].[Regions]
                      SET [RegionName] = @RegionName
                      WHERE ([RegionCode] = @RegionCode)"
            );
            
            // Starts the two-level cascade shown at the Regions table: the region's districts are
            // deleted, and their wards with them.
            CreateStoredProcedure(
                "dbo.Region_Delete",
                p => new
                    {
                        RegionCode = p.String(maxLength: 128),
                    },
                body:
                    @"DELETE [dbo].[Regions]
                      WHERE ([RegionCode] = @RegionCode)"
            );
            
            // Inserts one financing row and returns FinancingID from scope_identity(). The 23
            // float parameters, Jobs and ProjectID all feed required columns, so each needs a
            // value. The totals are stored exactly as passed, with no arithmetic done here.
            CreateStoredProcedure(
                "dbo.Add_FinancialExternal",
                p => new
                    {
                        ProjectID = p.Long(),
                        CompanyTIN = p.String(),
                        ProjectCode = p.String(),
                        StepName = p.String(),
                        AddedBy = p.String(),
                        SourceCountryLoan = p.String(),
                        SourceCountryEquity = p.String(),
                        TypeofApp = p.String(),
                        FixedAsset = p.Double(),
                        WorkingCapital = p.Double(),
                        TotalDDI = p.Double(),
                        LocalEquity = p.Double(),
                        LocalLoan = p.Double(),
                        UpdatedBy = p.String(),
                        CreatedDate = p.DateTime(storeType: "datetime2"),
                        UpdatedDate = p.DateTime(storeType: "datetime2"),
                        ForeignEquity = p.Double(),
                        ForeignLoan = p.Double(),
                        MTotalFDI = p.Double(),
                        TotalForeign = p.Double(),
                        TotalLocal = p.Double(),
                        TotalCapital = p.Double(),
                        MFixedAsset = p.Double(),
                        MWorkingCapital = p.Double(),
                        Jobs = p.Long(),
                        MInvestmentBreakDown = p.Double(),
                        TotalFDI = p.Double(),
                        MTotalDDI = p.Double(),
                        MLocalEquity = p.Double(),
                        MLocalLoan = p.Double(),
                        MForeignEquity = p.Double(),
                        MForeignLoan = p.Double(),
                        MTotalForeign = p.Double(),
                        MTotalLocal = p.Double(),
                        MTotalCapital = p.Double(),
                    },
                body:
                    @"INSERT [dbo].[FinancingProfileExternals]([ProjectID], [CompanyTIN], [ProjectCode], [StepName], [AddedBy], [SourceCountryLoan], [SourceCountryEquity], [TypeofApp], [FixedAsset], [WorkingCapital], [TotalDDI], [LocalEquity], [LocalLoan], [UpdatedBy], [CreatedDate], [UpdatedDate], [ForeignEquity], [ForeignLoan], [MTotalFDI], [TotalForeign], [TotalLocal], [TotalCapital], [MFixedAsset], [MWorkingCapital], [Jobs], [MInvestmentBreakDown], [TotalFDI], [MTotalDDI], [MLocalEquity], [MLocalLoan], [MForeignEquity], [MForeignLoan], [MTotalForeign], [MTotalLocal], [MTotalCapital])
                      VALUES (@ProjectID, @CompanyTIN, @ProjectCode, @StepName, @AddedBy, @SourceCountryLoan, @SourceCountryEquity, @TypeofApp, @FixedAsset, @WorkingCapital, @TotalDDI, @LocalEquity, @LocalLoan, @UpdatedBy, @CreatedDate, @UpdatedDate, @ForeignEquity, @ForeignLoan, @MTotalFDI, @TotalForeign, @TotalLocal, @TotalCapital, @MFixedAsset, @MWorkingCapital, @Jobs, @MInvestmentBreakDown, @TotalFDI, @MTotalDDI, @MLocalEquity, @MLocalLoan, @MForeignEquity, @MForeignLoan, @MTotalForeign, @MTotalLocal, @MTotalCapital)
                      
                      DECLARE @FinancingID int
                      SELECT @FinancingID = [FinancingID]
                      FROM [dbo].[FinancingProfileExternals]
                      WHERE @@ROWCOUNT > 0 AND [FinancingID] = scope_identity()
                      
                      SELECT t0.[FinancingID]
                      FROM [dbo].[FinancingProfileExternals] AS t0
                      WHERE @@ROWCOUNT > 0 AND t0.[FinancingID] = @FinancingID"
            );
            
            // Replaces all 35 non-key columns by FinancingID, including ProjectID and CompanyTIN.
            // A financing row can therefore be assigned to another project without any key check.
            CreateStoredProcedure(
                "dbo.Update_FinancialExternal",
                p => new
                    {
                        FinancingID = p.Int(),
                        ProjectID = p.Long(),
                        CompanyTIN = p.String(),
                        ProjectCode = p.String(),
                        StepName = p.String(),
                        AddedBy = p.String(),
                        SourceCountryLoan = p.String(),
                        SourceCountryEquity = p.String(),
                        TypeofApp = p.String(),
                        FixedAsset = p.Double(),
                        WorkingCapital = p.Double(),
                        TotalDDI = p.Double(),
                        LocalEquity = p.Double(),
                        LocalLoan = p.Double(),
                        UpdatedBy = p.String(),
                        CreatedDate = p.DateTime(storeType: "datetime2"),
                        UpdatedDate = p.DateTime(storeType: "datetime2"),
                        ForeignEquity = p.Double(),
                        ForeignLoan = p.Double(),
                        MTotalFDI = p.Double(),
                        TotalForeign = p.Double(),
                        TotalLocal = p.Double(),
                        TotalCapital = p.Double(),
                        MFixedAsset = p.Double(),
                        MWorkingCapital = p.Double(),
                        Jobs = p.Long(),
                        MInvestmentBreakDown = p.Double(),
                        TotalFDI = p.Double(),
                        MTotalDDI = p.Double(),
                        MLocalEquity = p.Double(),
                        MLocalLoan = p.Double(),
                        MForeignEquity = p.Double(),
                        MForeignLoan = p.Double(),
                        MTotalForeign = p.Double(),
                        MTotalLocal = p.Double(),
                        MTotalCapital = p.Double(),
                    },
                body:
                    @"UPDATE [dbo].[FinancingProfileExternals]
                      SET [ProjectID] = @ProjectID, [CompanyTIN] = @CompanyTIN, [ProjectCode] = @ProjectCode, [StepName] = @StepName, [AddedBy] = @AddedBy, [SourceCountryLoan] = @SourceCountryLoan, [SourceCountryEquity] = @SourceCountryEquity, [TypeofApp] = @TypeofApp, [FixedAsset] = @FixedAsset, [WorkingCapital] = @WorkingCapital, [TotalDDI] = @TotalDDI, [LocalEquity] = @LocalEquity, [LocalLoan] = @LocalLoan, [UpdatedBy] = @UpdatedBy, [CreatedDate] = @CreatedDate, [UpdatedDate] = @UpdatedDate, [ForeignEquity] = @ForeignEquity, [ForeignLoan] = @ForeignLoan, [MTotalFDI] = @MTotalFDI, [TotalForeign] = @TotalForeign, [TotalLocal] = @TotalLocal, [TotalCapital] = @TotalCapital, [MFixedAsset] = @MFixedAsset, [MWorkingCapital] = @MWorkingCapital, [Jobs] = @Jobs, [MInvestmentBreakDown] = @MInvestmentBreakDown, [TotalFDI] = @TotalFDI, [MTotalDDI] = @MTotalDDI, [MLocalEquity] = @MLocalEquity, [MLocalLoan] = @MLocalLoan, [MForeignEquity] = @MForeignEquity, [MForeignLoan] = @MForeignLoan, [MTotalForeign] = @MTotalForeign, [MTotalLocal] = @MTotalLocal, [MTotalCapital] = @MTotalCapital
                      WHERE ([FinancingID] = @FinancingID)"
            );
            
            // Removes one financing row by id. No table references FinancingProfileExternals, so
            // the delete affects nothing else.
            CreateStoredProcedure(
                "dbo.FinancingProfileExternal_Delete",
                p => new
                    {
                        FinancingID = p.Int(),
                    },
                body:
                    @"DELETE [dbo].[FinancingProfileExternals]
                      WHERE ([FinancingID] = @FinancingID)"
            );
            
            // Inserts every non-key column of ProjectProfiles and returns ProjectID from
            // scope_identity(). The head counts are stored independently of the totals. For
            // example, MenLocal 10, WomenLocal 5 and TotalEmploymentLocal 20 are accepted
            // together. The required dates, sector fields and contact fields must all be supplied,
            // or the insert fails.
            CreateStoredProcedure(
                "dbo.Add_ProjectProfile",
                p => new
                    {
                        ProjectCode = p.String(),
                        ProjectName = p.String(),
                        CompanyTIN = p.String(),
                        RegionName = p.String(),
                        WardName = p.String(),
                        AreaType = p.String(),
                        Unsurveyedaddress = p.String(),
                        HouseNo = p.String(),
                        Road = p.String(),
                        LoanConditions = p.String(),
                        Location = p.String(),
                        CompanyName = p.String(),
                        ZonalName = p.String(),
                        DistrictName = p.String(),
                        ExpansionNo = p.String(),
                        OriginalCOI = p.String(),
                        SerialNumber = p.String(),
                        TotalCapital = p.Double(),
                        Jobs = p.Long(),
                        MenLocal = p.Long(),
                        TotalEmploymentLocal = p.Long(),
                        TotalEmploymentForeign = p.Long(),
                        WomenLocal = p.Long(),
                        MenForeign = p.Long(),
                        WomenForeign = p.Long(),
                        ApprovedDate = p.DateTime(storeType: "datetime2"),
                        LastExpansionDate = p.DateTime(storeType: "datetime2"),
                        PaymentDate = p.DateTime(storeType: "datetime2"),
                        LodgedDate = p.DateTime(storeType: "datetime2"),
                        TypeofApplication = p.String(maxLength: 255),
                        Email = p.String(),
                        latitude = p.Single(),
                        longitude = p.Single(),
                        ProcessingStatus = p.String(),
                        CurrentlyWith = p.String(),
                        ApprovedStatus = p.String(),
                        ApprovedBy = p.String(),
                        Telephone = p.String(),
                        Address = p.String(),
                        Mobile = p.String(),
                        SectorIcon = p.String(),
                        BlockNumber = p.String(maxLength: 255),
                        PlotNumber = p.String(maxLength: 255),
                        PhysicalAddress = p.String(maxLength: 255),
                        SubSector = p.String(maxLength: 255),
                        Street = p.String(maxLength: 255),
                        ProductionCapacity = p.String(maxLength: 255),
                        Sector = p.String(maxLength: 255),
                        ContactPerson = p.String(maxLength: 255),
                        Position = p.String(maxLength: 255),
                        AmendmentSection = p.String(),
                        MajorityShare = p.String(),
                        StrategicInvestor = p.String(),
                        CleaningStatus = p.String(),
                        PrintingStatus = p.String(),
                        PrintingStatusAmendment = p.String(),
                        PrintedDate = p.DateTime(storeType: "datetime2"),
                        PrintedDateAmendment = p.DateTime(storeType: "datetime2"),
                        AmendmentStatus = p.String(),
                        Conditions = p.String(),
                        PrintedBy = p.String(),
                        PrintedByAmendment = p.String(),
                        ReportingStatus = p.String(),
                        PostalAddress = p.String(),
                        UpdatedDate = p.DateTime(storeType: "datetime2"),
                        OperativeDate = p.DateTime(storeType: "datetime2"),
                        UpdatedBy = p.String(),
                        VerifiedBy = p.String(),
                        VerifiedDate = p.DateTime(storeType: "datetime2"),
                        CleaningComment = p.String(),
                        ReportingComent = p.String(),
                        LandMarkType = p.String(),
                        Area = p.String(),
                        LandMarkDescription = p.String(),
                        ReportingApprovedBy = p.String(),
                        Activity = p.String(),
                        LodgedBy = p.String(maxLength: 255),
                        ImplementationStartDate = p.DateTime(storeType: "datetime2"),
                        ImplementationEndDate = p.DateTime(storeType: "datetime2"),
                        CertificateOfIncentiveNo = p.String(maxLength: 255),
                        FileNo = p.String(),
                    },
                body:
                    @"INSERT [dbo].[ProjectProfiles]([ProjectCode], [ProjectName], [CompanyTIN], [RegionName], [WardName], [AreaType], [Unsurveyedaddress], [HouseNo], [Road], [LoanConditions], [Location], [CompanyName], [ZonalName], [DistrictName], [ExpansionNo], [OriginalCOI], [SerialNumber], [TotalCapital], [Jobs], [MenLocal], [TotalEmploymentLocal], [TotalEmploymentForeign], [WomenLocal], [MenForeign], [WomenForeign], [ApprovedDate], [LastExpansionDate], [PaymentDate], [LodgedDate], [TypeofApplication], [Email], [latitude], [longitude], [ProcessingStatus], [CurrentlyWith], [ApprovedStatus], [ApprovedBy], [Telephone], [Address], [Mobile], [SectorIcon], [BlockNumber], [PlotNumber], [PhysicalAddress], [SubSector], [Street], [ProductionCapacity], [Sector], [ContactPerson], [Position], [AmendmentSection], [MajorityShare], [StrategicInvestor], [CleaningStatus], [PrintingStatus], [PrintingStatusAmendment], [PrintedDate], [PrintedDateAmendment], [AmendmentStatus], [Conditions], [PrintedBy], [PrintedByAmendment], [ReportingStatus], [PostalAddress], [UpdatedDate], [OperativeDate], [UpdatedBy], [VerifiedBy], [VerifiedDate], [CleaningComment], [ReportingComent], [LandMarkType], [Area], [LandMarkDescription], [ReportingApprovedBy], [Activity], [LodgedBy], [ImplementationStartDate], [ImplementationEndDate], [CertificateOfIncentiveNo], [FileNo])
                      VALUES (@ProjectCode, @ProjectName, @CompanyTIN, @RegionName, @WardName, @AreaType, @Unsurveyedaddress, @HouseNo, @Road, @LoanConditions, @Location, @CompanyName, @ZonalName, @DistrictName, @ExpansionNo, @OriginalCOI, @SerialNumber, @TotalCapital, @Jobs, @MenLocal, @TotalEmploymentLocal, @TotalEmploymentForeign, @WomenLocal, @MenForeign, @WomenForeign, @ApprovedDate, @LastExpansionDate, @PaymentDate, @LodgedDate, @TypeofApplication, @Email, @latitude, @longitude, @ProcessingStatus, @CurrentlyWith, @ApprovedStatus, @ApprovedBy, @Telephone, @Address, @Mobile, @SectorIcon, @BlockNumber, @PlotNumber, @PhysicalAddress, @SubSector, @Street, @ProductionCapacity, @Sector, @ContactPerson, @Position, @AmendmentSection, @MajorityShare, @StrategicInvestor, @CleaningStatus, @PrintingStatus, @PrintingStatusAmendment, @PrintedDate, @PrintedDateAmendment, @AmendmentStatus, @Conditions, @PrintedBy, @PrintedByAmendment, @ReportingStatus, @PostalAddress, @UpdatedDate, @OperativeDate, @UpdatedBy, @VerifiedBy, @VerifiedDate, @CleaningComment, @ReportingComent, @LandMarkType, @Area, @LandMarkDescription, @ReportingApprovedBy, @Activity, @LodgedBy, @ImplementationStartDate, @ImplementationEndDate, @CertificateOfIncentiveNo, @FileNo)
                      
                      DECLARE @ProjectID bigint
                      SELECT @ProjectID = [ProjectID]
                      FROM [dbo].[ProjectProfiles]
                      WHERE @@ROWCOUNT > 0 AND [ProjectID] = scope_identity()
                      
                      SELECT t0.[ProjectID]
                      FROM [dbo].[ProjectProfiles] AS t0
                      WHERE @@ROWCOUNT > 0 AND t0.[ProjectID] = @ProjectID"
            );
            
            // Overwrites every non-key column for the row matched by ProjectID, so the caller
            // sends the full row. This includes the print, verification and reporting fields,
            // which change only through this whole-row write.
            CreateStoredProcedure(
                "dbo.Update_ProjectProfile",
                p => new
                    {
                        ProjectID = p.Long(),
                        ProjectCode = p.String(),
                        ProjectName = p.String(),
                        CompanyTIN = p.String(),
                        RegionName = p.String(),
                        WardName = p.String(),
                        AreaType = p.String(),
                        Unsurveyedaddress = p.String(),
                        HouseNo = p.String(),
                        Road = p.String(),
                        LoanConditions = p.String(),
                        Location = p.String(),
                        CompanyName = p.String(),
                        ZonalName = p.String(),
                        DistrictName = p.String(),
                        ExpansionNo = p.String(),
                        OriginalCOI = p.String(),
                        SerialNumber = p.String(),
                        TotalCapital = p.Double(),
                        Jobs = p.Long(),
                        MenLocal = p.Long(),
                        TotalEmploymentLocal = p.Long(),
                        TotalEmploymentForeign = p.Long(),
                        WomenLocal = p.Long(),
                        MenForeign = p.Long(),
                        WomenForeign = p.Long(),
                        ApprovedDate = p.DateTime(storeType: "datetime2"),
                        LastExpansionDate = p.DateTime(storeType: "datetime2"),
                        PaymentDate = p.DateTime(storeType: "datetime2"),
                        LodgedDate = p.DateTime(storeType: "datetime2"),
                        TypeofApplication = p.String(maxLength: 255),
                        Email = p.String(),
                        latitude = p.Single(),
                        longitude = p.Single(),
                        ProcessingStatus = p.String(),
                        CurrentlyWith = p.String(),
                        ApprovedStatus = p.String(),
                        ApprovedBy = p.String(),
                        Telephone = p.String(),
                        Address = p.String(),
                        Mobile = p.String(),
                        SectorIcon = p.String(),
                        BlockNumber = p.String(maxLength: 255),
                        PlotNumber = p.String(maxLength: 255),
                        PhysicalAddress = p.String(maxLength: 255),
                        SubSector = p.String(maxLength: 255),
                        Street = p.String(maxLength: 255),
                        ProductionCapacity = p.String(maxLength: 255),
                        Sector = p.String(maxLength: 255),
                        ContactPerson = p.String(maxLength: 255),
                        Position = p.String(maxLength: 255),
                        AmendmentSection = p.String(),
                        MajorityShare = p.String(),
                        StrategicInvestor = p.String(),
                        CleaningStatus = p.String(),
                        PrintingStatus = p.String(),
                        PrintingStatusAmendment = p.String(),
                        PrintedDate = p.DateTime(storeType: "datetime2"),
                        PrintedDateAmendment = p.DateTime(storeType: "datetime2"),
                        AmendmentStatus = p.String(),
                        Conditions = p.String(),
                        PrintedBy = p.String(),
                        PrintedByAmendment = p.String(),
                        ReportingStatus = p.String(),
                        PostalAddress = p.String(),
                        UpdatedDate = p.DateTime(storeType: "datetime2"),
                        OperativeDate = p.DateTime(storeType: "datetime2"),
                        UpdatedBy = p.String(),
                        VerifiedBy = p.String(),
                        VerifiedDate = p.DateTime(storeType: "datetime2"),
                        CleaningComment = p.String(),
                        ReportingComent = p.String(),
                        LandMarkType = p.String(),
                        Area = p.String(),
                        LandMarkDescription = p.String(),
                        ReportingApprovedBy = p.String(),
                        Activity = p.String(),
                        LodgedBy = p.String(maxLength: 255),
                        ImplementationStartDate = p.DateTime(storeType: "datetime2"),
                        ImplementationEndDate = p.DateTime(storeType: "datetime2"),
                        CertificateOfIncentiveNo = p.String(maxLength: 255),
                        FileNo = p.String(),
                    },
                body:
                    @"UPDATE [dbo].[ProjectProfiles]
                      SET [ProjectCode] = @ProjectCode, [ProjectName] = @ProjectName, [CompanyTIN] = @CompanyTIN, [RegionName] = @RegionName, [WardName] = @WardName, [AreaType] = @AreaType, [Unsurveyedaddress] = @Unsurveyedaddress, [HouseNo] = @HouseNo, [Road] = @Road, [LoanConditions] = @LoanConditions, [Location] = @Location, [CompanyName] = @CompanyName, [ZonalName] = @ZonalName, [DistrictName] = @DistrictName, [ExpansionNo] = @ExpansionNo, [OriginalCOI] = @OriginalCOI, [SerialNumber] = @SerialNumber, [TotalCapital] = @TotalCapital, [Jobs] = @Jobs, [MenLocal] = @MenLocal, [TotalEmploymentLocal] = @TotalEmploymentLocal, [TotalEmploymentForeign] = @TotalEmploymentForeign, [WomenLocal] = @WomenLocal, [MenForeign] = @MenForeign, [WomenForeign] = @WomenForeign, [ApprovedDate] = @ApprovedDate, [LastExpansionDate] = @LastExpansionDate, [PaymentDate] = @PaymentDate, [LodgedDate] = @LodgedDate, [TypeofApplication] = @TypeofApplication, [Email] = @Email, [latitude] = @latitude, [longitude] = @longitude, [ProcessingStatus] = @ProcessingStatus, [CurrentlyWith] = @CurrentlyWith, [ApprovedStatus] = @ApprovedStatus, [ApprovedBy] = @ApprovedBy, [Telephone] = @Telephone, [Address] = @Address, [Mobile] = @Mobile, [SectorIcon] = @SectorIcon, [BlockNumber] = @BlockNumber, [PlotNumber] = @PlotNumber, [PhysicalAddress] = @PhysicalAddress, [SubSector] = @SubSector, [Street] = @Street, [ProductionCapacity] = @ProductionCapacity, [Sector] = @Sector, [ContactPerson] = @ContactPerson, [Position] = @Position, [AmendmentSection] = @AmendmentSection, [MajorityShare] = @MajorityShare, [StrategicInvestor] = @StrategicInvestor, [CleaningStatus] = @CleaningStatus, [PrintingStatus] = @PrintingStatus, [PrintingStatusAmendment] = @PrintingStatusAmendment, [PrintedDate] = @PrintedDate, [PrintedDateAmendment] = @PrintedDateAmendment, [AmendmentStatus] = @AmendmentStatus, [Conditions] = @Conditions, [PrintedBy] = @PrintedBy, [PrintedByAmendment] = @PrintedByAmendment, [ReportingStatus] = @ReportingStatus, [PostalAddress] = @PostalAddress, [UpdatedDate] = @UpdatedDate, [OperativeDate] = @OperativeDate, [UpdatedBy] = @UpdatedBy, [VerifiedBy] = @VerifiedBy, [VerifiedDate] = @VerifiedDate, [CleaningComment] = @CleaningComment, [ReportingComent] = @ReportingComent, [LandMarkType] = @LandMarkType, [Area] = @Area, [LandMarkDescription] = @LandMarkDescription, [ReportingApprovedBy] = @ReportingApprovedBy, [Activity] = @Activity, [LodgedBy] = @LodgedBy, [ImplementationStartDate] = @ImplementationStartDate, [ImplementationEndDate] = @ImplementationEndDate, [CertificateOfIncentiveNo] = @CertificateOfIncentiveNo, [FileNo] = @FileNo
                      WHERE ([ProjectID] = @ProjectID)"
            );
            
            // Removes one ProjectProfiles row. No foreign key points at this table, so nothing
            // cascades and nothing blocks the delete. ProjectProfileExternal_Delete, by contrast,
            // takes CountryInvestments rows with it.
            CreateStoredProcedure(
                "dbo.ProjectProfile_Delete",
                p => new
                    {
                        ProjectID = p.Long(),
                    },
                body:
                    @"DELETE [dbo].[ProjectProfiles]
                      WHERE ([ProjectID] = @ProjectID)"
            );
            
            // Returns the new SectorID from scope_identity(). SectorName may be null or may repeat
            // an existing name, because the column has neither constraint.
            CreateStoredProcedure(
                "dbo.Add_Sector",
                p => new
                    {
                        SectorName = p.String(),
                    },
                body:
                    @"INSERT [dbo].[Sectors]([SectorName])
                      VALUES (@SectorName)
                      
                      DECLARE @SectorID int
                      SELECT @SectorID = [SectorID]
                      FROM [dbo].[Sectors]
                      WHERE @@ROWCOUNT > 0 AND [SectorID] = scope_identity()
                      
                      SELECT t0.[SectorID]
                      FROM [dbo].[Sectors] AS t0
                      WHERE @@ROWCOUNT > 0 AND t0.[SectorID] = @SectorID"
            );
            
            // Renames one sector by id. SubSectors and project rows hold sector names as copied
            // text, so they keep the old name.
            CreateStoredProcedure(
                "dbo.Update_Sector",
                p => new
                    {
                        SectorID = p.Int(),
                        SectorName = p.String(),
                    },
                body:
                    @"UPDATE [dbo].[Sectors]
                      SET [SectorName] = @SectorName
                      WHERE ([SectorID] = @SectorID)"
            );
            
            // Deletes by id with no check on SubSectors rows that still name the sector, because
            // those rows link by text only.
            CreateStoredProcedure(
                "dbo.Sector_Delete",
                p => new
                    {
                        SectorID = p.Int(),
                    },
                body:
                    @"DELETE [dbo].[Sectors]
                      WHERE ([SectorID] = @SectorID)"
            );
            
            // Inserts one step row and returns StepID from scope_identity(). CreatedDate and
            // UpdatedDate are plain datetime, matching their columns, so a .NET DateTime is
            // rounded to datetime's roughly 3 ms steps. A non-null CompanyTIN or CompanyEmail must
            // exist in its parent table; a null skips that check.
            CreateStoredProcedure(
                "dbo.Add_StepsManagement",
                p => new
                    {
                        CompanyName = p.String(),
                        CompanyTIN = p.String(maxLength: 40),
                        ProjectCode = p.String(maxLength: 255),
                        CompanyEmail = p.String(maxLength: 40),
                        ApplicationType = p.String(),
                        StepNo = p.String(),
                        CreatedDate = p.DateTime(),
                        UpdatedDate = p.DateTime(),
                        SubmittedStatus = p.String(),
                        EvaluationStatus = p.String(),
                    },
                body:
                    @"INSERT [dbo].[StepsManagements]([CompanyName], [CompanyTIN], [ProjectCode], [CompanyEmail], [ApplicationType], [StepNo], [CreatedDate], [UpdatedDate], [SubmittedStatus], [EvaluationStatus])
                      VALUES (@CompanyName, @CompanyTIN, @ProjectCode, @CompanyEmail, @ApplicationType, @StepNo, @CreatedDate, @UpdatedDate, @SubmittedStatus, @EvaluationStatus)
                      
                      DECLARE @StepID int
                      SELECT @StepID = [StepID]
                      FROM [dbo].[StepsManagements]
                      WHERE @@ROWCOUNT > 0 AND [StepID] = scope_identity()
                      
                      SELECT t0.[StepID]
                      FROM [dbo].[StepsManagements] AS t0
                      WHERE @@ROWCOUNT > 0 AND t0.[StepID] = @StepID"
            );
            
            // Overwrites every non-key column by StepID. Changing CompanyTIN or CompanyEmail to a
            // value missing from its parent table fails the foreign key.
            CreateStoredProcedure(
                "dbo.Update_StepsManagement",
                p => new
                    {
                        StepID = p.Int(),
                        CompanyName = p.String(),
                        CompanyTIN = p.String(maxLength: 40),
                        ProjectCode = p.String(maxLength: 255),
                        CompanyEmail = p.String(maxLength: 40),
                        ApplicationType = p.String(),
                        StepNo = p.String(),
                        CreatedDate = p.DateTime(),
                        UpdatedDate = p.DateTime(),
                        SubmittedStatus = p.String(),
                        EvaluationStatus = p.String(),
                    },
                body:
                    @"UPDATE [dbo].[StepsManagements]
                      SET [CompanyName] = @CompanyName, [CompanyTIN] = @CompanyTIN, [ProjectCode] = @ProjectCode, [CompanyEmail] = @CompanyEmail, [ApplicationType] = @ApplicationType, [StepNo] = @StepNo, [CreatedDate] = @CreatedDate, [UpdatedDate] = @UpdatedDate, [SubmittedStatus] = @SubmittedStatus, [EvaluationStatus] = @EvaluationStatus
                      WHERE ([StepID] = @StepID)"
            );
            
            // Removes one step row by id. No table references StepsManagements, so the delete
            // affects nothing else.
            CreateStoredProcedure(
                "dbo.StepsManagement_Delete",
                p => new
                    {
                        StepID = p.Int(),
                    },
                body:
                    @"DELETE [dbo].[StepsManagements]
                      WHERE ([StepID] = @StepID)"
            );
            
        }
        
        /// <summary>
        /// EF runs this when the database is moved back to before this migration, then removes the
        /// migration's history entry. SQL Server refuses to drop a table that a foreign key still
        /// references, so all nine foreign keys are dropped before any table. Every object Up
        /// created is dropped, and the data in these tables is lost with no copy kept.
        /// </summary>
        public override void Down()
        {
            // The 45 procedures go first, in the reverse of their creation order. A procedure
            // doesn't hold its tables in place, so dropping them first simply leaves only tables,
            // keys and indexes for the later steps.
            DropStoredProcedure("dbo.StepsManagement_Delete");
            DropStoredProcedure("dbo.Update_StepsManagement");
            DropStoredProcedure("dbo.Add_StepsManagement");
            DropStoredProcedure("dbo.Sector_Delete");
            DropStoredProcedure("dbo.Update_Sector");
            DropStoredProcedure("dbo.Add_Sector");
            DropStoredProcedure("dbo.ProjectProfile_Delete");
            DropStoredProcedure("dbo.Update_ProjectProfile");
            DropStoredProcedure("dbo.Add_ProjectProfile");
            // Each name must match the one Up created exactly, including names such as
            // Add_FinancialExternal that don't repeat their table's name. DROP PROCEDURE fails if
            // no procedure of that name exists.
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
            // This name is spelled as Up created it, which is the only spelling that matches the
            // stored procedure.
            DropStoredProcedure("dbo.Update_InvestorProfilexternal");
            DropStoredProcedure("dbo.Add_InvestorProfileExternal");
            DropStoredProcedure("dbo.CompanyProfileExternal_Delete");
            DropStoredProcedure("dbo.Update_CompanyProfileExternal");
            DropStoredProcedure("dbo.Add_CompanyProfileExternal");
            DropStoredProcedure("dbo.ApplicationManager_Delete");
            DropStoredProcedure("dbo.Update_Application");
            DropStoredProcedure("dbo.Add_Application");
            // Each foreign key is named here by its dependent table, dependent column and
            // principal table. EF builds the constraint name from these three, so they must match
            // the ForeignKey calls in Up.
            DropForeignKey("dbo.Wards", "DistrictCode", "dbo.Districts");
            // StepsManagements holds two non-cascading keys; both must go before StepsManagements,
            // InvestorProfileExternals or CompanyProfileExternals is dropped.
            DropForeignKey("dbo.StepsManagements", "CompanyEmail", "dbo.InvestorProfileExternals");
            DropForeignKey("dbo.StepsManagements", "CompanyTIN", "dbo.CompanyProfileExternals");
            // Removing this key ends the cascade from Regions to Districts. Together with the
            // Wards key above, the location tables are then independent.
            DropForeignKey("dbo.Districts", "RegionCode", "dbo.Regions");
            // This is the cascading key from CountryInvestments to ProjectProfileExternals;
            // dropping it lets either table go in any order.
            DropForeignKey("dbo.CountryInvestments", "ProjectID", "dbo.ProjectProfileExternals");
            DropForeignKey("dbo.CompanyShareholderExternals", "CompanyTIN", "dbo.CompanyProfileExternals");
            DropForeignKey("dbo.ApplicationManagers", "CompanyEmail", "dbo.InvestorProfileExternals");
            DropForeignKey("dbo.ApplicationManagers", "CompanyTIN", "dbo.CompanyProfileExternals");
            // This key runs from CompanyProfileExternals' own primary key column to
            // InvestorProfileExternals. With it gone, InvestorProfileExternals is no longer
            // referenced by any table.
            DropForeignKey("dbo.CompanyProfileExternals", "CompanyTIN", "dbo.InvestorProfileExternals");
            // Next come the indexes Up added on foreign key columns. EF derives each index name
            // from its columns, so the column arrays must match those given to Index in Up.
            DropIndex("dbo.Wards", new[] { "DistrictCode" });
            DropIndex("dbo.StepsManagements", new[] { "CompanyEmail" });
            DropIndex("dbo.StepsManagements", new[] { "CompanyTIN" });
            DropIndex("dbo.Districts", new[] { "RegionCode" });
            DropIndex("dbo.CountryInvestments", new[] { "ProjectID" });
            DropIndex("dbo.CompanyShareholderExternals", new[] { "CompanyTIN" });
            // This index sits on CompanyTIN, which is also the primary key. Only the extra index
            // added for the foreign key goes here; the primary key constraint stays until its
            // table is dropped.
            DropIndex("dbo.CompanyProfileExternals", new[] { "CompanyTIN" });
            DropIndex("dbo.ApplicationManagers", new[] { "CompanyEmail" });
            DropIndex("dbo.ApplicationManagers", new[] { "CompanyTIN" });
            // No foreign keys remain at this point, so the tables can be dropped in any order.
            // Each DropTable removes the table's rows, its primary key and any remaining indexes.
            DropTable("dbo.Wards");
            DropTable("dbo.SubSectors");
            DropTable("dbo.StepsManagements");
            DropTable("dbo.Sectors");
            DropTable("dbo.ProjectProfiles");
            DropTable("dbo.FinancingProfileExternals");
            // Regions can go after Wards and Districts here, but with the cascading keys already
            // dropped, its position no longer matters.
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
            // InvestorProfileExternals was the principal of three foreign keys; it can be dropped
            // only because all three were removed above.
            DropTable("dbo.InvestorProfileExternals");
            DropTable("dbo.CompanyProfileExternals");
            // This is the last table. After it, the database holds none of the tables or
            // procedures that Up created.
            DropTable("dbo.ApplicationManagers");
        }
    }
}
