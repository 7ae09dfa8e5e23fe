/*
 * Moves the database schema forward in Up and back in Down, as an Entity Framework 6 Code First
 * migration. Up creates four tables, adds columns to existing tables, and then changes the type,
 * length or nullability of five existing columns. Down mirrors this: it restores the five columns
 * first, then drops the added columns in reverse order, then drops the new tables, newest first.
 * No foreign keys or indexes are declared here, so every integer *_ID column is a plain value that
 * the database does not check against any table.
 */
namespace LANVIRIA.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class my_mygration4 : DbMigration
    {
        /// <summary>
        /// Each builder call only records an operation; the framework turns the list into SQL and
        /// runs it in the order written. A table or column therefore has to be created before any
        /// later line in this method alters it.
        /// </summary>
        public override void Up()
        {
            // ID is an identity column, so SQL Server assigns the key and inserts must not supply
            // it. Name and Description are required and capped at 40 and 255 characters, so a
            // 41-character name is rejected by the database instead of being cut short. Strings
            // with no maxLength become nvarchar(max), and only Email and CreatedBy are required
            // among them. Both datetime2(7) columns take dates from year 0001 at 100-nanosecond
            // precision.
            CreateTable(
                "dbo.CL_Facility",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false, maxLength: 40),
                        Description = c.String(nullable: false, maxLength: 255),
                        PIC = c.String(),
                        Email = c.String(nullable: false),
                        Location = c.String(),
                        Code = c.String(),
                        Ward = c.String(),
                        CreatedBy = c.String(nullable: false),
                        CreatedDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        LastChangedDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.ID);
            
            // The facility, customer and contractor ids are required integers with no constraint,
            // so a row can hold an id that matches no row anywhere. TotalTax and TotalDiscount are
            // integer columns while the other totals are float. A discount of 12.5 cannot be
            // stored as it stands, but 12.5 fits in TotalCost.
            CreateTable(
                "dbo.TR_Payment",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        Date = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        MedRec_No = c.String(),
                        CL_Facility_ID = c.Int(nullable: false),
                        CL_Customer_ID = c.Int(nullable: false),
                        CL_Contractor_ID = c.Int(nullable: false),
                        DNNumber = c.String(),
                        TotalTax = c.Int(nullable: false),
                        TotalDiscount = c.Int(nullable: false),
                        TotalFinalCost = c.Double(nullable: false),
                        TotalFinalTax = c.Double(nullable: false),
                        TotalCost = c.Double(nullable: false),
                        TotalWsale = c.Double(nullable: false),
                        TotalPaidAmount = c.Double(nullable: false),
                        TotalRemainAmount = c.Double(nullable: false),
                        Notes = c.String(maxLength: 255),
                    })
                .PrimaryKey(t => t.ID);
            
            // The totals use the same columns and types as TR_Payment, so code that copies figures
            // between the two tables does not need to convert them. TR_Payment_ID is a required
            // plain integer. Nothing in the schema keeps it pointing at an existing TR_Payment
            // row.
            CreateTable(
                "dbo.TR_ProcessPayment",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        TR_GeneralMaintenance_ID = c.Int(nullable: false),
                        Qty = c.Int(nullable: false),
                        CL_Contractor_ID = c.Int(nullable: false),
                        TR_Payment_ID = c.Int(nullable: false),
                        TotalTax = c.Int(nullable: false),
                        TotalDiscount = c.Int(nullable: false),
                        TotalFinalCost = c.Double(nullable: false),
                        TotalFinalTax = c.Double(nullable: false),
                        TotalCost = c.Double(nullable: false),
                        TotalWsale = c.Double(nullable: false),
                        TotalPaidAmount = c.Double(nullable: false),
                        TotalRemainAmount = c.Double(nullable: false),
                    })
                .PrimaryKey(t => t.ID);
            
            // All seven boolean flags are non-nullable and have no default. A raw SQL insert that
            // leaves one out fails, while an Entity Framework insert sends false for an unset
            // bool. Notes is limited to 255 characters and WorkOrderNo is unbounded.
            CreateTable(
                "dbo.TR_Schedule",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        Date = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        WorkOrderNo = c.String(),
                        CL_Facility_ID = c.Int(nullable: false),
                        TotalLikeliHoodCost = c.Double(nullable: false),
                        Notes = c.String(maxLength: 255),
                        IsPosted = c.Boolean(nullable: false),
                        IsMaintance = c.Boolean(nullable: false),
                        IsApprove1 = c.Boolean(nullable: false),
                        IsApprove2 = c.Boolean(nullable: false),
                        IsApprove3 = c.Boolean(nullable: false),
                        IsApprove4 = c.Boolean(nullable: false),
                        IsClosing = c.Boolean(nullable: false),
                        CreatedBy = c.String(nullable: false),
                        CreatedDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        LastChangedDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.ID);
            
            // The tables here already hold rows. For a non-nullable added column with no default,
            // the EF6 SQL Server generator fills in the type's default, so every existing
            // CL_Contract row gets CL_Contractor_ID = 0. Nullable columns such as Code start as
            // NULL.
            AddColumn("dbo.CL_Contract", "CL_Contractor_ID", c => c.Int(nullable: false));
            AddColumn("dbo.CL_Contract", "Code", c => c.String());
            AddColumn("dbo.CL_Customer", "Nik", c => c.String());
            // Existing customers get CL_Infrastructure_ID = 0. That looks like a real id to code
            // reading it, and no constraint stops it.
            AddColumn("dbo.CL_Customer", "CL_Infrastructure_ID", c => c.Int(nullable: false));
            AddColumn("dbo.CL_ElectricComponent", "EngineDetail", c => c.String());
            AddColumn("dbo.CL_GeneralCheck", "CL_UserTypeReserved_ID", c => c.Int(nullable: false));
            AddColumn("dbo.CL_Infrastructure", "Type", c => c.String());
            AddColumn("dbo.CL_Item", "Warna", c => c.String());
            // PurchaseTax and SellTax are nullable, so existing items get NULL rather than 0. Any
            // arithmetic on them must handle a missing value.
            AddColumn("dbo.CL_Item", "PurchaseTax", c => c.Int());
            AddColumn("dbo.CL_Item", "SellTax", c => c.Int());
            // The 68 columns added to CL_ToolCondition mix required and optional types. Required
            // integers and doubles get 0 on existing rows, required strings an empty string, and
            // every int() or String() without nullable: false gets NULL.
            AddColumn("dbo.CL_ToolCondition", "CL_User_ID", c => c.Int(nullable: false));
            AddColumn("dbo.CL_ToolCondition", "D1", c => c.Int(nullable: false));
            AddColumn("dbo.CL_ToolCondition", "F1", c => c.Int(nullable: false));
            // AC1 and EC2 are nullable but have a length cap, so NULL is allowed while a string
            // longer than 8000 characters is not.
            AddColumn("dbo.CL_ToolCondition", "AC1", c => c.String(maxLength: 8000));
            AddColumn("dbo.CL_ToolCondition", "I", c => c.String(nullable: false));
            AddColumn("dbo.CL_ToolCondition", "EC1", c => c.Int(nullable: false));
            AddColumn("dbo.CL_ToolCondition", "EC2", c => c.String(maxLength: 8000));
            AddColumn("dbo.CL_ToolCondition", "BR1", c => c.Int(nullable: false));
            // GN1 and CS1, added a few lines below, are required float columns, so every existing
            // row starts with 0 rather than NULL.
            AddColumn("dbo.CL_ToolCondition", "GN1", c => c.Double(nullable: false));
            AddColumn("dbo.CL_ToolCondition", "TR1", c => c.Int(nullable: false));
            AddColumn("dbo.CL_ToolCondition", "DP1", c => c.Int(nullable: false));
            AddColumn("dbo.CL_ToolCondition", "AT1", c => c.Int(nullable: false));
            AddColumn("dbo.CL_ToolCondition", "CS1", c => c.Double(nullable: false));
            AddColumn("dbo.CL_ToolCondition", "ST1", c => c.Int(nullable: false));
            AddColumn("dbo.CL_ToolCondition", "EM", c => c.Int());
            AddColumn("dbo.CL_ToolCondition", "EM1", c => c.Int());
            AddColumn("dbo.CL_ToolCondition", "GP3", c => c.Int());
            AddColumn("dbo.CL_ToolCondition", "GT", c => c.String(nullable: false));
            // JP and JK are required datetime2 columns, so existing rows get a fixed default date.
            // A date that was never entered cannot be told apart by a NULL check.
            AddColumn("dbo.CL_ToolCondition", "JP", c => c.DateTime(nullable: false, precision: 7, storeType: "datetime2"));
            AddColumn("dbo.CL_ToolCondition", "JK", c => c.DateTime(nullable: false, precision: 7, storeType: "datetime2"));
            AddColumn("dbo.CL_ToolCondition", "DM1", c => c.Int());
            AddColumn("dbo.CL_ToolCondition", "DL", c => c.Int());
            AddColumn("dbo.CL_ToolCondition", "FM", c => c.Int());
            AddColumn("dbo.CL_ToolCondition", "HM", c => c.Int());
            AddColumn("dbo.CL_ToolCondition", "GP1", c => c.Int());
            AddColumn("dbo.CL_ToolCondition", "GP2", c => c.Int());
            // IC, LC, HO, WM and GT are also required strings, so existing rows get an empty
            // string for each of them.
            AddColumn("dbo.CL_ToolCondition", "IC", c => c.String(nullable: false));
            AddColumn("dbo.CL_ToolCondition", "KP", c => c.Int());
            AddColumn("dbo.CL_ToolCondition", "IG", c => c.Int());
            AddColumn("dbo.CL_ToolCondition", "IK", c => c.Int());
            AddColumn("dbo.CL_ToolCondition", "IM", c => c.String());
            AddColumn("dbo.CL_ToolCondition", "KL", c => c.Int());
            AddColumn("dbo.CL_ToolCondition", "KB", c => c.Int());
            AddColumn("dbo.CL_ToolCondition", "CS", c => c.Double(nullable: false));
            AddColumn("dbo.CL_ToolCondition", "KI", c => c.Int());
            AddColumn("dbo.CL_ToolCondition", "LO", c => c.Int());
            AddColumn("dbo.CL_ToolCondition", "LC", c => c.String(nullable: false));
            AddColumn("dbo.CL_ToolCondition", "KK", c => c.Int());
            AddColumn("dbo.CL_ToolCondition", "ML", c => c.Int());
            AddColumn("dbo.CL_ToolCondition", "IF", c => c.Int());
            AddColumn("dbo.CL_ToolCondition", "ME", c => c.Int());
            AddColumn("dbo.CL_ToolCondition", "OW", c => c.Int());
            // ON, OR and IF are SQL keywords. They work as column names because the EF6 SQL Server
            // generator puts brackets around every identifier. Hand-written SQL against this table
            // has to bracket them too.
            AddColumn("dbo.CL_ToolCondition", "ON", c => c.Int());
            AddColumn("dbo.CL_ToolCondition", "OI", c => c.Int());
            AddColumn("dbo.CL_ToolCondition", "OR", c => c.Int());
            AddColumn("dbo.CL_ToolCondition", "OA", c => c.Int());
            AddColumn("dbo.CL_ToolCondition", "FB", c => c.Int());
            AddColumn("dbo.CL_ToolCondition", "FA1", c => c.Int());
            AddColumn("dbo.CL_ToolCondition", "HO", c => c.String(nullable: false));
            AddColumn("dbo.CL_ToolCondition", "RP", c => c.Int());
            AddColumn("dbo.CL_ToolCondition", "RM", c => c.Int());
            AddColumn("dbo.CL_ToolCondition", "RT", c => c.Int());
            AddColumn("dbo.CL_ToolCondition", "RD", c => c.Int());
            AddColumn("dbo.CL_ToolCondition", "WD", c => c.Int());
            AddColumn("dbo.CL_ToolCondition", "WJ", c => c.Int());
            AddColumn("dbo.CL_ToolCondition", "WA", c => c.Int());
            AddColumn("dbo.CL_ToolCondition", "WM1", c => c.Int());
            AddColumn("dbo.CL_ToolCondition", "WM2", c => c.String());
            AddColumn("dbo.CL_ToolCondition", "WM", c => c.String(nullable: false));
            AddColumn("dbo.CL_ToolCondition", "SWP", c => c.Int());
            AddColumn("dbo.CL_ToolCondition", "SJP", c => c.Int());
            AddColumn("dbo.CL_ToolCondition", "SMA", c => c.Int());
            AddColumn("dbo.CL_ToolCondition", "SWE", c => c.Int());
            AddColumn("dbo.CL_ToolCondition", "SRA", c => c.Int());
            AddColumn("dbo.CL_ToolCondition", "TRS", c => c.Int());
            AddColumn("dbo.CL_ToolCondition", "TRI", c => c.Int());
            AddColumn("dbo.CL_ToolCondition", "TKR", c => c.Int());
            AddColumn("dbo.CL_ToolCondition", "TA", c => c.Int());
            // Notes is nullable with a 255-character cap, the same limit as the Notes columns on
            // the new tables.
            AddColumn("dbo.TR_Bill", "Notes", c => c.String(maxLength: 255));
            // InvoceAmount is a required float, so existing delivery orders read as 0 until they
            // are updated.
            AddColumn("dbo.TR_DeliveryOrder", "InvoceAmount", c => c.Double(nullable: false));
            AddColumn("dbo.TR_DispatchList", "Reference", c => c.String());
            // Both ids are required and existing rows get 0 for each. No constraint links them to
            // the customer or infrastructure tables.
            AddColumn("dbo.TR_GeneralMaintenance", "CL_Customer_ID", c => c.Int(nullable: false));
            AddColumn("dbo.TR_GeneralMaintenance", "CL_Infrastructure_ID", c => c.Int(nullable: false));
            // The four price columns are required floats and AllowClosing is a required bit.
            // Existing requisitions therefore start with prices of 0 and AllowClosing false.
            AddColumn("dbo.TR_PurchaseRequisition", "Price", c => c.Double(nullable: false));
            AddColumn("dbo.TR_PurchaseRequisition", "TotalPrice", c => c.Double(nullable: false));
            AddColumn("dbo.TR_PurchaseRequisition", "TotalSellingPrice", c => c.Double(nullable: false));
            AddColumn("dbo.TR_PurchaseRequisition", "SellingPrice", c => c.Double(nullable: false));
            AddColumn("dbo.TR_PurchaseRequisition", "AllowClosing", c => c.Boolean(nullable: false));
            // The TR_TruckRepair columns added here are nullable integers, apart from
            // GeneralServiceBudgetRule and Total. Existing rows get NULL for each integer, so any
            // sum over them has to skip or replace NULLs.
            AddColumn("dbo.TR_TruckRepair", "WeldingSPPKLS", c => c.Int());
            AddColumn("dbo.TR_TruckRepair", "WeldingHourmeter", c => c.Int());
            AddColumn("dbo.TR_TruckRepair", "WeldingStandardAbsenceDays", c => c.Int());
            AddColumn("dbo.TR_TruckRepair", "WeldingWorkingDays", c => c.Int());
            AddColumn("dbo.TR_TruckRepair", "WeldingServiceActualCost", c => c.Int());
            AddColumn("dbo.TR_TruckRepair", "LaborGeneralCheck", c => c.Int());
            AddColumn("dbo.TR_TruckRepair", "LaborSPPKMultiLevel", c => c.Int());
            AddColumn("dbo.TR_TruckRepair", "LaborService", c => c.Int());
            AddColumn("dbo.TR_TruckRepair", "LaborActualElectricalMachine", c => c.Int());
            AddColumn("dbo.TR_TruckRepair", "LaborRenovation", c => c.Int());
            AddColumn("dbo.TR_TruckRepair", "TrialRunSPPKLS", c => c.Int());
            AddColumn("dbo.TR_TruckRepair", "TrialRunImplementation", c => c.Int());
            AddColumn("dbo.TR_TruckRepair", "TrialRunStandardMaintenanceCost", c => c.Int());
            AddColumn("dbo.TR_TruckRepair", "TrialRunActualCost", c => c.Int());
            AddColumn("dbo.TR_TruckRepair", "TrialRunParkingFund", c => c.Int());
            // GeneralServiceBudgetRule is a required float in the middle of nullable integers, so
            // existing rows get 0 here but NULL beside it.
            AddColumn("dbo.TR_TruckRepair", "GeneralServiceBudgetRule", c => c.Double(nullable: false));
            AddColumn("dbo.TR_TruckRepair", "ServiceWorkerMenu", c => c.Int());
            AddColumn("dbo.TR_TruckRepair", "ServiceOperationer", c => c.Int());
            AddColumn("dbo.TR_TruckRepair", "ServiceMandoor", c => c.Int());
            AddColumn("dbo.TR_TruckRepair", "ServiceWaringMachine", c => c.Int());
            AddColumn("dbo.TR_TruckRepair", "ServiceReservoirAssistant", c => c.Int());
            AddColumn("dbo.TR_TruckRepair", "ProjectTruckCount", c => c.Int());
            AddColumn("dbo.TR_TruckRepair", "ProjectCostTruckAnnually", c => c.Int());
            AddColumn("dbo.TR_TruckRepair", "EmbankmentTruckCount", c => c.Int());
            AddColumn("dbo.TR_TruckRepair", "EmbankmentCostTruckAnnually", c => c.Int());
            // Total is a stored required float with no computed-column definition. The database
            // does not keep it in step with the other cost columns, and existing rows start at 0.
            AddColumn("dbo.TR_TruckRepair", "Total", c => c.Double(nullable: false));
            // I1 becomes required with a length cap. SQL Server refuses this ALTER while any
            // existing row holds NULL in I1, so such rows must be filled before Up runs.
            AlterColumn("dbo.CL_ToolCondition", "I1", c => c.String(nullable: false, maxLength: 8000));
            // T1 and T2 move to datetime2(7). Down shows them as plain datetime before, and every
            // datetime value fits in datetime2, so this conversion keeps all existing values.
            AlterColumn("dbo.CL_ToolCondition", "T1", c => c.DateTime(nullable: false, precision: 7, storeType: "datetime2"));
            AlterColumn("dbo.CL_ToolCondition", "T2", c => c.DateTime(nullable: false, precision: 7, storeType: "datetime2"));
            // Both dispatch location columns become required. The migration fails if an existing
            // row holds NULL in either one.
            AlterColumn("dbo.TR_DispatchList", "DestinationLocation", c => c.String(nullable: false, maxLength: 8000));
            AlterColumn("dbo.TR_DispatchList", "CriteriaDispatchLocation", c => c.String(nullable: false, maxLength: 8000));
        }
        
        /// <summary>
        /// This method reverses Up, and values in the dropped columns and tables are lost. Running
        /// Down and then Up again brings the columns back with type defaults or NULL, not with
        /// their old data.
        /// </summary>
        public override void Down()
        {
            // String() with no arguments means a nullable, unbounded column. This loosens the
            // constraints, so it succeeds whatever the rows hold.
            AlterColumn("dbo.TR_DispatchList", "CriteriaDispatchLocation", c => c.String());
            AlterColumn("dbo.TR_DispatchList", "DestinationLocation", c => c.String());
            // DateTime without a storeType goes back to the datetime type, which starts at
            // 1753-01-01 and rounds to about 3 milliseconds. Any T1 or T2 value earlier than 1753
            // makes this ALTER fail.
            AlterColumn("dbo.CL_ToolCondition", "T2", c => c.DateTime(nullable: false));
            AlterColumn("dbo.CL_ToolCondition", "T1", c => c.DateTime(nullable: false));
            AlterColumn("dbo.CL_ToolCondition", "I1", c => c.String());
            // Columns are dropped in the reverse of the order Up added them. No constraint or
            // index defined here ties them together, so the order is kept only to mirror Up.
            DropColumn("dbo.TR_TruckRepair", "Total");
            DropColumn("dbo.TR_TruckRepair", "EmbankmentCostTruckAnnually");
            DropColumn("dbo.TR_TruckRepair", "EmbankmentTruckCount");
            DropColumn("dbo.TR_TruckRepair", "ProjectCostTruckAnnually");
            DropColumn("dbo.TR_TruckRepair", "ProjectTruckCount");
            DropColumn("dbo.TR_TruckRepair", "ServiceReservoirAssistant");
            DropColumn("dbo.TR_TruckRepair", "ServiceWaringMachine");
            DropColumn("dbo.TR_TruckRepair", "ServiceMandoor");
            DropColumn("dbo.TR_TruckRepair", "ServiceOperationer");
            DropColumn("dbo.TR_TruckRepair", "ServiceWorkerMenu");
            DropColumn("dbo.TR_TruckRepair", "GeneralServiceBudgetRule");
            DropColumn("dbo.TR_TruckRepair", "TrialRunParkingFund");
            DropColumn("dbo.TR_TruckRepair", "TrialRunActualCost");
            DropColumn("dbo.TR_TruckRepair", "TrialRunStandardMaintenanceCost");
            DropColumn("dbo.TR_TruckRepair", "TrialRunImplementation");
            DropColumn("dbo.TR_TruckRepair", "TrialRunSPPKLS");
            DropColumn("dbo.TR_TruckRepair", "LaborRenovation");
            DropColumn("dbo.TR_TruckRepair", "LaborActualElectricalMachine");
            DropColumn("dbo.TR_TruckRepair", "LaborService");
            DropColumn("dbo.TR_TruckRepair", "LaborSPPKMultiLevel");
            DropColumn("dbo.TR_TruckRepair", "LaborGeneralCheck");
            DropColumn("dbo.TR_TruckRepair", "WeldingServiceActualCost");
            DropColumn("dbo.TR_TruckRepair", "WeldingWorkingDays");
            DropColumn("dbo.TR_TruckRepair", "WeldingStandardAbsenceDays");
            DropColumn("dbo.TR_TruckRepair", "WeldingHourmeter");
            DropColumn("dbo.TR_TruckRepair", "WeldingSPPKLS");
            DropColumn("dbo.TR_PurchaseRequisition", "AllowClosing");
            DropColumn("dbo.TR_PurchaseRequisition", "SellingPrice");
            DropColumn("dbo.TR_PurchaseRequisition", "TotalSellingPrice");
            DropColumn("dbo.TR_PurchaseRequisition", "TotalPrice");
            DropColumn("dbo.TR_PurchaseRequisition", "Price");
            DropColumn("dbo.TR_GeneralMaintenance", "CL_Infrastructure_ID");
            DropColumn("dbo.TR_GeneralMaintenance", "CL_Customer_ID");
            DropColumn("dbo.TR_DispatchList", "Reference");
            DropColumn("dbo.TR_DeliveryOrder", "InvoceAmount");
            DropColumn("dbo.TR_Bill", "Notes");
            // There is one DropColumn here for each CL_ToolCondition column added in Up. A column
            // added to or removed from Up has to change here as well, or Down leaves it behind or
            // tries to drop a column that does not exist.
            DropColumn("dbo.CL_ToolCondition", "TA");
            DropColumn("dbo.CL_ToolCondition", "TKR");
            DropColumn("dbo.CL_ToolCondition", "TRI");
            DropColumn("dbo.CL_ToolCondition", "TRS");
            DropColumn("dbo.CL_ToolCondition", "SRA");
            DropColumn("dbo.CL_ToolCondition", "SWE");
            DropColumn("dbo.CL_ToolCondition", "SMA");
            DropColumn("dbo.CL_ToolCondition", "SJP");
            DropColumn("dbo.CL_ToolCondition", "SWP");
            DropColumn("dbo.CL_ToolCondition", "WM");
            DropColumn("dbo.CL_ToolCondition", "WM2");
            DropColumn("dbo.CL_ToolCondition", "WM1");
            DropColumn("dbo.CL_ToolCondition", "WA");
            DropColumn("dbo.CL_ToolCondition", "WJ");
            DropColumn("dbo.CL_ToolCondition", "WD");
            DropColumn("dbo.CL_ToolCondition", "RD");
            DropColumn("dbo.CL_ToolCondition", "RT");
            DropColumn("dbo.CL_ToolCondition", "RM");
            DropColumn("dbo.CL_ToolCondition", "RP");
            DropColumn("dbo.CL_ToolCondition", "HO");
            DropColumn("dbo.CL_ToolCondition", "FA1");
            DropColumn("dbo.CL_ToolCondition", "FB");
            DropColumn("dbo.CL_ToolCondition", "OA");
            DropColumn("dbo.CL_ToolCondition", "OR");
            DropColumn("dbo.CL_ToolCondition", "OI");
            DropColumn("dbo.CL_ToolCondition", "ON");
            DropColumn("dbo.CL_ToolCondition", "OW");
            DropColumn("dbo.CL_ToolCondition", "ME");
            DropColumn("dbo.CL_ToolCondition", "IF");
            DropColumn("dbo.CL_ToolCondition", "ML");
            DropColumn("dbo.CL_ToolCondition", "KK");
            DropColumn("dbo.CL_ToolCondition", "LC");
            DropColumn("dbo.CL_ToolCondition", "LO");
            DropColumn("dbo.CL_ToolCondition", "KI");
            DropColumn("dbo.CL_ToolCondition", "CS");
            DropColumn("dbo.CL_ToolCondition", "KB");
            DropColumn("dbo.CL_ToolCondition", "KL");
            DropColumn("dbo.CL_ToolCondition", "IM");
            DropColumn("dbo.CL_ToolCondition", "IK");
            DropColumn("dbo.CL_ToolCondition", "IG");
            DropColumn("dbo.CL_ToolCondition", "KP");
            DropColumn("dbo.CL_ToolCondition", "IC");
            DropColumn("dbo.CL_ToolCondition", "GP2");
            DropColumn("dbo.CL_ToolCondition", "GP1");
            DropColumn("dbo.CL_ToolCondition", "HM");
            DropColumn("dbo.CL_ToolCondition", "FM");
            DropColumn("dbo.CL_ToolCondition", "DL");
            DropColumn("dbo.CL_ToolCondition", "DM1");
            DropColumn("dbo.CL_ToolCondition", "JK");
            DropColumn("dbo.CL_ToolCondition", "JP");
            DropColumn("dbo.CL_ToolCondition", "GT");
            DropColumn("dbo.CL_ToolCondition", "GP3");
            DropColumn("dbo.CL_ToolCondition", "EM1");
            DropColumn("dbo.CL_ToolCondition", "EM");
            DropColumn("dbo.CL_ToolCondition", "ST1");
            DropColumn("dbo.CL_ToolCondition", "CS1");
            DropColumn("dbo.CL_ToolCondition", "AT1");
            DropColumn("dbo.CL_ToolCondition", "DP1");
            DropColumn("dbo.CL_ToolCondition", "TR1");
            DropColumn("dbo.CL_ToolCondition", "GN1");
            DropColumn("dbo.CL_ToolCondition", "BR1");
            DropColumn("dbo.CL_ToolCondition", "EC2");
            DropColumn("dbo.CL_ToolCondition", "EC1");
            DropColumn("dbo.CL_ToolCondition", "I");
            DropColumn("dbo.CL_ToolCondition", "AC1");
            DropColumn("dbo.CL_ToolCondition", "D1");
            DropColumn("dbo.CL_ToolCondition", "F1");
            DropColumn("dbo.CL_ToolCondition", "CL_User_ID");
            // These three drops undo the CL_Item additions, which were made in the order Warna,
            // PurchaseTax, SellTax.
            DropColumn("dbo.CL_Item", "SellTax");
            DropColumn("dbo.CL_Item", "PurchaseTax");
            DropColumn("dbo.CL_Item", "Warna");
            DropColumn("dbo.CL_Infrastructure", "Type");
            DropColumn("dbo.CL_GeneralCheck", "CL_UserTypeReserved_ID");
            DropColumn("dbo.CL_ElectricComponent", "EngineDetail");
            DropColumn("dbo.CL_Customer", "CL_Infrastructure_ID");
            DropColumn("dbo.CL_Customer", "Nik");
            DropColumn("dbo.CL_Contract", "Code");
            DropColumn("dbo.CL_Contract", "CL_Contractor_ID");
            // Tables are dropped last, after all column changes, and in reverse order of creation.
            // Each DropTable removes every row the table holds.
            DropTable("dbo.TR_Schedule");
            DropTable("dbo.TR_ProcessPayment");
            DropTable("dbo.TR_Payment");
            DropTable("dbo.CL_Facility");
        }
    }
}
