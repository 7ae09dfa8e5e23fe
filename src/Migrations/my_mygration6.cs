namespace LANVIRIA.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.4")]
    public sealed partial class my_mygration6 : DbMigration
    {
        public override void Up()
        {
            CreateTable(
                    "dbo.FillMasterPartItems",
                    c => new
                        {
                            ID = c.Long(nullable: false, identity: true),
                            KodePart = c.String(nullable: false, maxLength: 255),
                            InvoiceNo = c.String(nullable: false, maxLength: 255),
                            KodeLORealisasi = c.String(nullable: false, maxLength: 255),
                            PartStatus = c.String(nullable: false, maxLength: 255),
                            ModelType = c.String(nullable: false, maxLength: 255),
                            TipeMotor = c.String(nullable: false, maxLength: 255),
                            CBU_CKD = c.String(nullable: false, maxLength: 255),
                            Model = c.String(nullable: false, maxLength: 255),
                            KodeBarang = c.String(nullable: false, maxLength: 255),
                            ColorCode = c.String(maxLength: 255),
                            PartName = c.String(nullable: false, maxLength: 255),
                            Color = c.String(maxLength: 255),
                            Hazardous = c.String(nullable: false, maxLength: 255),
                            MaterialGroupCode = c.String(nullable: false, maxLength: 255),
                            FIRSTYEAR = c.String(nullable: false, maxLength: 255),
                            LASTYEAR = c.String(nullable: false, maxLength: 255),
                            PGRCode = c.String(nullable: false, maxLength: 255),
                            PGRName = c.String(nullable: false, maxLength: 255),
                            PGRPRDCD = c.String(nullable: false, maxLength: 255),
                            PICAD = c.String(nullable: false, maxLength: 255),
                            PhantomPart = c.String(nullable: false, maxLength: 255),
                            IsPhantom = c.Boolean(),
                            ProcuredBy = c.String(nullable: false, maxLength: 255),
                            ProdPurpose = c.String(nullable: false, maxLength: 255),
                            PurchaseType = c.String(nullable: false, maxLength: 255),
                            QtyParent = c.Double(),
                            RSPX = c.Long(nullable: false),
                            RSPXL = c.Long(nullable: false),
                            TPrice = c.Long(nullable: false),
                            TPriceL = c.Long(nullable: false),
                            UP1 = c.Long(nullable: false),
                            UP1L = c.Long(nullable: false),
                            UP2X = c.Long(nullable: false),
                            UP2XL = c.Long(nullable: false),
                            S11 = c.Long(nullable: false),
                            S12 = c.Long(nullable: false),
                            S13 = c.Long(nullable: false),
                            S14 = c.Long(nullable: false),
                            S15 = c.Long(nullable: false),
                            S16 = c.Long(nullable: false),
                            S21 = c.Long(nullable: false),
                            S22 = c.Long(nullable: false),
                            S23 = c.Long(nullable: false),
                            S24 = c.Long(nullable: false),
                            S25 = c.Long(nullable: false),
                            S26 = c.Long(nullable: false),
                            S31 = c.Long(nullable: false),
                            S32 = c.Long(nullable: false),
                            S33 = c.Long(nullable: false),
                            S34 = c.Long(nullable: false),
                            S35 = c.Long(nullable: false),
                            S36 = c.Long(nullable: false),
                            S41 = c.Long(nullable: false),
                            S42 = c.Long(nullable: false),
                            S43 = c.Long(nullable: false),
                            S44 = c.Long(nullable: false),
                            S45 = c.Long(nullable: false),
                            S46 = c.Long(nullable: false),
                            S51 = c.Long(nullable: false),
                            S52 = c.Long(nullable: false),
                            S53 = c.Long(nullable: false),
                            S54 = c.Long(nullable: false),
                            S55 = c.Long(nullable: false),
                            S56 = c.Long(nullable: false),
                            S61 = c.Long(nullable: false),
                            S62 = c.Long(nullable: false),
                            S63 = c.Long(nullable: false),
                            S64 = c.Long(nullable: false),
                            S65 = c.Long(nullable: false),
                            S66 = c.Long(nullable: false),
                            S71 = c.Long(nullable: false),
                            S72 = c.Long(nullable: false),
                            S73 = c.Long(nullable: false),
                            S74 = c.Long(nullable: false),
                            S75 = c.Long(nullable: false),
                            S76 = c.Long(nullable: false),
                            S81 = c.Long(nullable: false),
                            S82 = c.Long(nullable: false),
                            S83 = c.Long(nullable: false),
                            S84 = c.Long(nullable: false),
                            S85 = c.Long(nullable: false),
                            S86 = c.Long(nullable: false),
                            VPID = c.String(nullable: false, maxLength: 255),
                            ClassPartsName = c.String(nullable: false, maxLength: 255),
                            StrategyParts = c.String(nullable: false, maxLength: 255),
                            ChangingReason = c.String(nullable: false, maxLength: 255),
                            Priority = c.String(nullable: false, maxLength: 255),
                            Processing = c.String(nullable: false, maxLength: 255),
                            FirstInputRRC = c.String(nullable: false, maxLength: 255),
                            DateTimeRISRC = c.DateTime(nullable: false, precision: 7),
                            DateTimeROHost = c.DateTime(nullable: false, precision: 7),
                            DateTimeRGLost = c.DateTime(nullable: false, precision: 7),
                            NoRef = c.String(nullable: false, maxLength: 255),
                            StatusTransaksi = c.String(nullable: false, maxLength: 255),
                            LastUpDatePart = c.DateTime(nullable: false, precision: 7),
                            LastUpDatePrice = c.DateTime(nullable: false, precision: 7),
                            LastUpdateHAZ = c.DateTime(nullable: false, precision: 7),
                            LastUpDatePhantom = c.DateTime(nullable: false, precision: 7),
                            EVamount = c.String(nullable: false, maxLength: 255),
                        })
                .PrimaryKey(t => t.ID);
            
            CreateTable(
                    "dbo.KanbanMasters",
                    c => new
                        {
                            ID = c.Long(nullable: false, identity: true),
                            SA1 = c.String(nullable: false, maxLength: 255),
                            SA2 = c.String(nullable: false, maxLength: 255),
                            KDB1 = c.String(nullable: false, maxLength: 255),
                            KDB2 = c.String(nullable: false, maxLength: 255),
                            KDO1 = c.String(nullable: false, maxLength: 255),
                            KDO2 = c.String(nullable: false, maxLength: 255),
                            K1 = c.String(nullable: false, maxLength: 255),
                            K2 = c.String(nullable: false, maxLength: 255),
                            NumberingCode = c.String(nullable: false, maxLength: 255),
                            SupplierName = c.String(nullable: false, maxLength: 255),
                            KodePartSupplier = c.String(nullable: false, maxLength: 255),
                            ProductTypePartsName = c.String(nullable: false, maxLength: 255),
                            DockCode = c.String(nullable: false, maxLength: 255),
                            ReceivingDockName = c.String(nullable: false, maxLength: 255),
                            SupplierDock = c.String(nullable: false, maxLength: 255),
                            ReceivingDock = c.String(nullable: false, maxLength: 255),
                            PlantReceivingFrom = c.String(nullable: false, maxLength: 255),
                            PlantReceivingFromName = c.String(nullable: false, maxLength: 255),
                            PlantReceivingTo = c.String(nullable: false, maxLength: 255),
                            PlantReceivingToName = c.String(nullable: false, maxLength: 255),
                            InformationBufferStock = c.String(nullable: false, maxLength: 255),
                            InformationBufferStockStart = c.DateTime(nullable: false, precision: 7),
                            InformationBufferStockEnd = c.DateTime(nullable: false, precision: 7),
                            DockCodeSiteCode = c.String(nullable: false, maxLength: 255),
                            ProcessDock = c.String(nullable: false, maxLength: 255),
                            PlantProcess = c.String(nullable: false, maxLength: 255),
                            KanbanArea = c.String(nullable: false, maxLength: 255),
                            Line = c.String(nullable: false, maxLength: 255),
                            Process = c.String(nullable: false, maxLength: 255),
                            ProductType = c.String(nullable: false, maxLength: 255),
                            ModelType = c.String(nullable: false, maxLength: 255),
                            Model = c.String(nullable: false, maxLength: 255),
                            KodePart = c.String(nullable: false, maxLength: 255),
                            PartName = c.String(nullable: false, maxLength: 255),
                            AssyingMarketingCode = c.String(nullable: false, maxLength: 255),
                            SourceType = c.String(nullable: false, maxLength: 255),
                            ProductPurpose = c.String(nullable: false, maxLength: 255),
                            AdjPurpose = c.String(nullable: false, maxLength: 255),
                            OrderingClass = c.String(nullable: false, maxLength: 255),
                            CriticalPart = c.String(nullable: false, maxLength: 255),
                            BackNumber = c.String(nullable: false, maxLength: 255),
                            FOC = c.String(nullable: false, maxLength: 255),
                            EVamount = c.String(nullable: false, maxLength: 255),
                            TransferType = c.String(nullable: false, maxLength: 255),
                            CriticalKanban = c.String(nullable: false, maxLength: 255),
                            TransferDType = c.String(nullable: false, maxLength: 255),
                            PlantProdDate = c.DateTime(nullable: false, precision: 7),
                            ProductionTime = c.String(maxLength: 255),
                            VMILoadingSeq = c.String(nullable: false, maxLength: 255),
                            BuildSeqNo = c.String(nullable: false, maxLength: 255),
                            WSKD = c.String(nullable: false, maxLength: 255),
                            WSCH = c.String(nullable: false, maxLength: 255),
                            RegisteredDateTime = c.DateTime(nullable: false, precision: 7),
                            PickDock = c.String(nullable: false, maxLength: 255),
                            UploadFileName = c.String(nullable: false, maxLength: 255),
                        })
                .PrimaryKey(t => t.ID);
            
            CreateTable(
                    "dbo.OrderReceiveRitases",
                    c => new
                        {
                            ID = c.Long(nullable: false, identity: true),
                            KodePartSupplier = c.String(nullable: false, maxLength: 255),
                            KodePartSCC = c.String(nullable: false, maxLength: 255),
                            PartName = c.String(nullable: false, maxLength: 255),
                            TransferDType = c.String(nullable: false, maxLength: 255),
                            OrderingClass = c.String(maxLength: 255),
                            DockCode = c.String(nullable: false, maxLength: 255),
                            RackAddress = c.String(nullable: false, maxLength: 255),
                            OrderDateTime = c.DateTime(nullable: false, precision: 7),
                            ActualOrderDateTime = c.DateTime(nullable: false, precision: 7),
                            TransferDate = c.DateTime(nullable: false, precision: 7),
                            ActualArrivalDateTime = c.DateTime(nullable: false, precision: 7),
                            ArrivalFlag = c.String(nullable: false, maxLength: 255),
                            KanbanPrintFlag = c.String(nullable: false, maxLength: 255),
                            SBNTank = c.String(maxLength: 255),
                            SendBack = c.String(nullable: false, maxLength: 255),
                            OrderQuantity = c.Long(nullable: false),
                            Kecukupan = c.String(nullable: false, maxLength: 255),
                            DeliveryFlag = c.String(nullable: false, maxLength: 255),
                            EksternalOrderNumberKanban = c.String(nullable: false, maxLength: 255),
                        })
                .PrimaryKey(t => t.ID);
            
            CreateTable(
                    "dbo.OrderReceiveTransactionDetails",
                    c => new
                        {
                            ID = c.Long(nullable: false, identity: true),
                            KodePartSupplier = c.String(maxLength: 255),
                            KodePartSCC = c.String(maxLength: 255),
                            PartName = c.String(maxLength: 255),
                            ModelType = c.String(maxLength: 255),
                            OrderDate = c.DateTime(nullable: false, precision: 7),
                            OrderType = c.String(maxLength: 255),
                            OrderClass = c.String(maxLength: 255),
                            KanbanNumber = c.String(maxLength: 255),
                            ActualOrderDate = c.DateTime(nullable: false, precision: 7),
                            ActualOrderTime = c.DateTime(nullable: false, precision: 7),
                            RouteTripRit = c.String(maxLength: 255),
                            RackAddress = c.String(maxLength: 255),
                            DockCodeReceiving = c.String(maxLength: 255),
                            OrderLotSize = c.Int(nullable: false),
                            OrderQuantity = c.Int(nullable: false),
                            ArrivalPlanTimeDate = c.DateTime(nullable: false, precision: 7),
                            ActualArrivalDate = c.DateTime(nullable: false, precision: 7),
                            ActualArrivelTime = c.DateTime(nullable: false, precision: 7),
                            Action = c.String(maxLength: 255),
                            DeliveryStatus = c.String(maxLength: 255),
                            ReceivingStatus = c.String(maxLength: 255),
                            ReceivingNo = c.String(maxLength: 255),
                            CreatedBy = c.String(maxLength: 255),
                            CreatedDate = c.DateTime(precision: 7),
                            ModifiedBy = c.String(maxLength: 255),
                            ModifiedDate = c.DateTime(precision: 7),
                        })
                .PrimaryKey(t => t.ID);
            
            CreateTable(
                    "dbo.PackingCompanyMasters",
                    c => new
                        {
                            ID = c.Long(nullable: false, identity: true),
                            SupplierCode = c.String(nullable: false, maxLength: 255),
                            OuterCode = c.String(nullable: false, maxLength: 255),
                            SupplierName = c.String(nullable: false, maxLength: 255),
                            PackingCode = c.String(nullable: false, maxLength: 255),
                        })
                .PrimaryKey(t => t.ID);
            
            CreateTable(
                    "dbo.RackMasters",
                    c => new
                        {
                            ID = c.Long(nullable: false, identity: true),
                            RackNo = c.String(nullable: false, maxLength: 255),
                            ManagerialCategory = c.String(nullable: false, maxLength: 255),
                            RackAddress = c.String(nullable: false, maxLength: 255),
                            FloorNo = c.String(nullable: false, maxLength: 255),
                            PlantCode = c.String(nullable: false, maxLength: 255),
                            WarehouseCode = c.String(nullable: false, maxLength: 255),
                            BuildingNumber = c.String(nullable: false, maxLength: 255),
                            Zone = c.String(nullable: false, maxLength: 255),
                            Line = c.String(nullable: false, maxLength: 255),
                            Ecar = c.String(nullable: false, maxLength: 255),
                            StockCanDump = c.String(nullable: false, maxLength: 255),
                            RackCondition = c.String(nullable: false, maxLength: 255),
                            RackSkema = c.String(nullable: false, maxLength: 255),
                            KodeSupplier = c.String(nullable: false, maxLength: 255),
                            NamaSupplier = c.String(nullable: false, maxLength: 255),
                            PartNoSupplier = c.String(nullable: false, maxLength: 255),
                            KodePartSCC = c.String(nullable: false, maxLength: 255),
                            NamaPart = c.String(nullable: false, maxLength: 255),
                            LokasiDock = c.String(nullable: false, maxLength: 255),
                            RackQuantity = c.String(nullable: false, maxLength: 255),
                            RouteTrip = c.String(nullable: false, maxLength: 255),
                            RegisteredDate = c.DateTime(nullable: false, precision: 7),
                            CreatedBy = c.String(maxLength: 255),
                            CreatedDate = c.DateTime(precision: 7),
                            ModifiedBy = c.String(maxLength: 255),
                            ModifiedDate = c.DateTime(precision: 7),
                            isDeleted = c.Boolean(),
                        })
                .PrimaryKey(t => t.ID);
            
            CreateTable(
                    "dbo.ReceivingTransactionSummaries",
                    c => new
                        {
                            ID = c.Long(nullable: false, identity: true),
                            ReceivingNo = c.String(maxLength: 255),
                            PONo = c.String(nullable: false, maxLength: 255),
                            KodePartSCC = c.String(nullable: false, maxLength: 255),
                            KodePartSupplier = c.String(nullable: false, maxLength: 255),
                            PartName = c.String(nullable: false, maxLength: 255),
                            ReceivingShift = c.Int(nullable: false),
                            PlantProdDate = c.DateTime(nullable: false, precision: 7),
                            OrderQuantity = c.Int(nullable: false),
                            ReceivingActualQuantity = c.Int(nullable: false),
                            ReceivingActualDateTime = c.DateTime(nullable: false, precision: 7),
                            PackingDriver = c.String(nullable: false, maxLength: 255),
                            CreatedBy = c.String(maxLength: 255),
                            CreatedDate = c.DateTime(precision: 7),
                            ModifiedBy = c.String(maxLength: 255),
                            ModifiedDate = c.DateTime(precision: 7),
                        })
                .PrimaryKey(t => t.ID);
            
            CreateTable(
                    "dbo.RitaseMasters",
                    c => new
                        {
                            ID = c.Long(nullable: false, identity: true),
                            DateStart = c.DateTime(nullable: false, precision: 7),
                            DateEnd = c.DateTime(nullable: false, precision: 7),
                            RitaseNumber = c.String(nullable: false, maxLength: 255),
                            PlatNo = c.String(nullable: false, maxLength: 255),
                            RitaseDesc = c.String(nullable: false, maxLength: 255),
                            Route = c.String(nullable: false, maxLength: 255),
                            ArrivalTime = c.DateTime(nullable: false, precision: 7),
                            DockCode1 = c.String(nullable: false, maxLength: 255),
                            ArrivalTime1 = c.DateTime(nullable: false, precision: 7),
                            DockCode2 = c.String(nullable: false, maxLength: 255),
                            ArrivalTime2 = c.DateTime(nullable: false, precision: 7),
                            DockCode3 = c.String(nullable: false, maxLength: 255),
                            ArrivalTime3 = c.DateTime(nullable: false, precision: 7),
                            DockCode4 = c.String(nullable: false, maxLength: 255),
                            ArrivalTime4 = c.DateTime(nullable: false, precision: 7),
                            DockCode5 = c.String(nullable: false, maxLength: 255),
                            ArrivalTime5 = c.DateTime(nullable: false, precision: 7),
                            DockCode6 = c.String(nullable: false, maxLength: 255),
                            ArrivalTime6 = c.DateTime(nullable: false, precision: 7),
                            FreqRoute = c.String(nullable: false, maxLength: 255),
                            ActiveStatus = c.String(nullable: false, maxLength: 255),
                            IDFactory = c.String(nullable: false, maxLength: 255),
                            DockCodeFactory = c.String(nullable: false, maxLength: 255),
                            ArrivalTimeFactory = c.DateTime(nullable: false, precision: 7),
                            UserInput = c.String(nullable: false, maxLength: 255),
                            PassingDock = c.String(nullable: false, maxLength: 255),
                            KodePartSupplierForPassing = c.String(),
                            KodePartSCCForPassing = c.String(),
                            PartName = c.String(),
                            CreatedBy = c.String(maxLength: 255),
                            CreatedDate = c.DateTime(precision: 7),
                            ModifiedBy = c.String(maxLength: 255),
                            ModifiedDate = c.DateTime(precision: 7),
                            isDeleted = c.Boolean(),
                        })
                .PrimaryKey(t => t.ID);
            
            CreateTable(
                    "dbo.SupplierMasters",
                    c => new
                        {
                            ID = c.Long(nullable: false, identity: true),
                            SAP = c.String(nullable: false, maxLength: 255),
                            SAPColor = c.String(maxLength: 255),
                            HMC = c.String(maxLength: 255),
                            Nama = c.String(nullable: false, maxLength: 255),
                            NamaAlias = c.String(maxLength: 255),
                            KanbanAreaCodeRef = c.String(maxLength: 255),
                            KanbanAreaCode = c.String(nullable: false, maxLength: 255),
                            Plant = c.String(maxLength: 255),
                            ProductType = c.String(nullable: false, maxLength: 255),
                            PlantSupplier = c.String(nullable: false, maxLength: 255),
                            PlantSAP = c.String(maxLength: 255),
                            PlantProcess = c.String(maxLength: 255),
                            WarehouseCode = c.String(nullable: false, maxLength: 255),
                            SupplierGroup = c.String(nullable: false, maxLength: 255),
                            SAPCategory = c.String(maxLength: 255),
                            SAPRefnumRequiredFlag = c.String(nullable: false, maxLength: 255),
                            SoleSupplierRefNum = c.String(nullable: false, maxLength: 255),
                            CustomAreaRefNum = c.String(nullable: false, maxLength: 255),
                            POBouvenirResource = c.String(nullable: false, maxLength: 255),
                            BatasMax = c.Int(nullable: false),
                            BatasMin = c.Int(nullable: false),
                            DeliveryPickupMax = c.Int(nullable: false),
                            DeliveryPickupMin = c.Int(nullable: false),
                            RangeDPA = c.Int(nullable: false),
                            MotherBuyerCode = c.String(nullable: false, maxLength: 255),
                            ShipCode = c.String(nullable: false, maxLength: 255),
                            KANSUM = c.String(nullable: false, maxLength: 255),
                            CreatedBy = c.String(maxLength: 255),
                            CreatedDate = c.DateTime(precision: 7),
                            ModifiedBy = c.String(maxLength: 255),
                            ModifiedDate = c.DateTime(precision: 7),
                            isDeleted = c.Boolean(),
                        })
                .PrimaryKey(t => t.ID);
            
            CreateTable(
                    "dbo.VendorDCs",
                    c => new
                        {
                            ID = c.Long(nullable: false, identity: true),
                            DockCodeSiteCode = c.String(nullable: false, maxLength: 255),
                            DockCodeSiteCodeOld = c.String(),
                            KanbanAreaCodeRef = c.String(nullable: false, maxLength: 255),
                            KanbanAreaCode = c.String(nullable: false, maxLength: 255),
                            KanbanAreaName = c.String(nullable: false, maxLength: 255),
                            DockCode = c.String(nullable: false, maxLength: 255),
                            VendorCode = c.String(nullable: false, maxLength: 255),
                            VendorName = c.String(nullable: false, maxLength: 255),
                            VendorAddr1 = c.String(nullable: false, maxLength: 255),
                            VendorAddr2 = c.String(maxLength: 255),
                            VendorAddr3 = c.String(),
                            VendorAddr4 = c.String(),
                            SupCode = c.String(nullable: false, maxLength: 255),
                            SupName = c.String(nullable: false, maxLength: 255),
                            MainDockFlag = c.String(nullable: false, maxLength: 255),
                            PassingDockFlag = c.String(maxLength: 255),
                            ComPartsFlag = c.String(maxLength: 255),
                            SupplierPickupRouteCode = c.String(),
                            ActiveFlag = c.String(maxLength: 255),
                            CreatedBy = c.String(maxLength: 255),
                            CreatedDate = c.DateTime(precision: 7),
                            ModifiedBy = c.String(maxLength: 255),
                            ModifiedDate = c.DateTime(precision: 7),
                            isDeleted = c.Boolean(),
                        })
                .PrimaryKey(t => t.ID);
            
            CreateTable(
                    "dbo.ImportedRecords",
                    c => new
                        {
                            ID = c.Long(nullable: false, identity: true),
                            Column2 = c.String(),
                            Column3 = c.String(nullable: false),
                            Column4 = c.String(nullable: false),
                            Column5 = c.String(nullable: false),
                            Column6 = c.String(),
                            Column7 = c.String(),
                            Column8 = c.String(),
                            Column9 = c.String(),
                            Column10 = c.String(),
                            Column11 = c.String(),
                            Column12 = c.String(nullable: false),
                            Column13 = c.String(),
                            Column14 = c.String(),
                            Column15 = c.String(nullable: false),
                            Column16 = c.String(),
                            Column17 = c.String(),
                            Column18 = c.String(),
                            Column19 = c.Double(),
                            Column20 = c.Long(nullable: false),
                            Column21 = c.Long(nullable: false),
                            Column22 = c.Long(nullable: false),
                            Column23 = c.Long(nullable: false),
                            Column24 = c.Long(nullable: false),
                            Column25 = c.Long(nullable: false),
                            Column26 = c.Long(nullable: false),
                            Column27 = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                            Column28 = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                            Column29 = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                            Column30 = c.String(nullable: false, maxLength: 255),
                            Column31 = c.String(nullable: false),
                            Column32 = c.Single(),
                            Column33 = c.Single(),
                            Column34 = c.String(nullable: false),
                            Column35 = c.String(),
                            Column36 = c.String(),
                            Column37 = c.String(),
                            Column38 = c.String(nullable: false),
                            Column39 = c.String(),
                            Column40 = c.String(nullable: false),
                            Column41 = c.String(),
                            Column42 = c.String(maxLength: 255),
                            Column43 = c.String(maxLength: 255),
                            Column44 = c.String(nullable: false, maxLength: 255),
                            Column45 = c.String(nullable: false, maxLength: 255),
                            Column46 = c.String(nullable: false, maxLength: 255),
                            Column47 = c.String(nullable: false, maxLength: 255),
                            Column48 = c.String(nullable: false, maxLength: 255),
                            Column49 = c.String(nullable: false, maxLength: 255),
                            Column50 = c.String(nullable: false, maxLength: 255),
                            Column51 = c.String(),
                            Column52 = c.String(nullable: false),
                            Column53 = c.String(),
                            Column54 = c.String(),
                            Column55 = c.String(),
                            Column56 = c.String(),
                            Column57 = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                            Column58 = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                            Column59 = c.String(),
                            Column60 = c.String(),
                            Column61 = c.String(),
                            Column62 = c.String(),
                            Column63 = c.String(),
                            Column64 = c.String(),
                            Column65 = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                            Column66 = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                            Column67 = c.String(),
                            Column68 = c.String(),
                            Column69 = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                            Column70 = c.String(),
                            Column71 = c.String(),
                            Column72 = c.String(),
                            Column73 = c.String(),
                            Column74 = c.String(),
                            Column75 = c.String(),
                            Column76 = c.String(nullable: false),
                            Column77 = c.String(nullable: false, maxLength: 255),
                            Column78 = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                            Column79 = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                            Column80 = c.String(maxLength: 255),
                            Column81 = c.String(),
                        })
                .PrimaryKey(t => t.ID);
            
        }
        
        public override void Down()
        {
            DropTable("dbo.ImportedRecords");
            DropTable("dbo.VendorDCs");
            DropTable("dbo.SupplierMasters");
            DropTable("dbo.RitaseMasters");
            DropTable("dbo.ReceivingTransactionSummaries");
            DropTable("dbo.RackMasters");
            DropTable("dbo.PackingCompanyMasters");
            DropTable("dbo.OrderReceiveTransactionDetails");
            DropTable("dbo.OrderReceiveRitases");
            DropTable("dbo.KanbanMasters");
            DropTable("dbo.FillMasterPartItems");
        }
    }
    
    public sealed partial class my_mygration6 : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(my_mygration6));
        
        string IMigrationMetadata.Id
        {
            get { return "202510220252386_my-mygration"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}
