namespace LANVIRIA.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.4")]
    public sealed partial class my_mygration7 : DbMigration, IMigrationMetadata
    {
        private static ResourceManager resourceMan;
        
        string IMigrationMetadata.Id
        {
            get { return "202509051036996_my mygration"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            CreateTable(
                "dbo.coinTransaction",
                c => new
                    {
                        coinTransactionId = c.Int(nullable: false, identity: true),
                        walletId = c.Int(nullable: false),
                        transactionCode = c.String(),
                        transactionType = c.String(nullable: false, maxLength: 128),
                        value = c.String(nullable: false),
                        reason = c.String(),
                        balanceAfter = c.String(nullable: false),
                        doneBy = c.String(nullable: false, maxLength: 40),
                        relatedId = c.String(maxLength: 255),
                        relatedType = c.String(maxLength: 40),
                        ipAddress = c.String(),
                        metadata = c.String(),
                        createdDate = c.DateTime(nullable: false),
                        checksum = c.String(nullable: false),
                        previousHash = c.String(maxLength: 40),
                        currentHash = c.String(nullable: false, maxLength: 40),
                        obsoleteCoin = c.String(),
                    })
                .PrimaryKey(t => t.coinTransactionId);
            
            CreateTable(
                "dbo.wallets",
                c => new
                    {
                        walletId = c.Int(nullable: false, identity: true),
                        userId = c.String(nullable: false, maxLength: 128),
                        walletAddress = c.String(nullable: false, maxLength: 128),
                        balance = c.Long(nullable: false),
                        checkSum = c.String(nullable: false),
                        status = c.String(),
                        isFrozen = c.String(),
                        createdDate = c.DateTime(nullable: false),
                        lastUpdatedDate = c.DateTime(nullable: false),
                        digitalFingerprint = c.String(),
                        bondDateTime = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        walletType = c.String(),
                        cardId = c.String(maxLength: 128),
                        kycId = c.String(),
                        lockDateTime = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        lockAmount = c.Decimal(nullable: false, precision: 18, scale: 2),
                        strategy = c.String(),
                        onRewardFinishProcesType = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        address = c.String(),
                        promotionGroupId = c.String(maxLength: 40),
                        cashoutDateTime = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        walletAddressName = c.String(),
                        obsoleteCoin = c.String(),
                    })
                .PrimaryKey(t => t.walletId)
                .ForeignKey("dbo.bankCards", t => t.cardId)
                .Index(t => t.walletAddress, unique: true)
                .Index(t => t.cardId);
            
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.wallets", "cardId", "dbo.bankCards");
            DropIndex("dbo.wallets", new[] { "walletAddress" });
            DropIndex("dbo.wallets", new[] { "cardId" });
            DropTable("dbo.wallets");
            DropTable("dbo.coinTransaction");
        }
        
        private static ResourceManager Resources
        {
            get
            {
                if (ReferenceEquals(resourceMan, null))
                {
                    ResourceManager temp = new ResourceManager("LANVIRIA.Migrations.my_mygration7", typeof(my_mygration7).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
    }
}
