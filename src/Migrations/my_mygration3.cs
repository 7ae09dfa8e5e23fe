namespace LANVIRIA.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.4")]
    public sealed partial class my_mygration3 : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(my_mygration3));
        
        string IMigrationMetadata.Id
        {
            get { return "202103061121320_Rev"; }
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
                "dbo.PostAttachments",
                c => new
                    {
                        ID = c.String(nullable: false, maxLength: 40),
                        DraftID = c.Int(nullable: false),
                        EncFileName = c.String(nullable: false, maxLength: 50),
                        UplDate = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        UploadedBy = c.String(nullable: false, maxLength: 40),
                    })
                .PrimaryKey(t => t.ID);
            
            CreateTable(
                "dbo.PostDrafts",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        heading = c.String(nullable: false),
                        content = c.String(nullable: false),
                        backdrop = c.String(nullable: false),
                        importance = c.String(nullable: false),
                        auth1 = c.String(nullable: false),
                        auth2 = c.String(nullable: false),
                        upd_time = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        ins_time = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.ID);
            
            CreateTable(
                "dbo.Organizations",
                c => new
                    {
                        ID = c.String(nullable: false, maxLength: 40),
                        SerialNo = c.Int(nullable: false, identity: true),
                        Code = c.String(nullable: false, maxLength: 50),
                        Name = c.String(nullable: false),
                        Address1 = c.String(),
                        Address2 = c.String(),
                        City = c.String(),
                        District = c.String(),
                        State = c.String(),
                        Country = c.String(),
                        Pin = c.String(),
                        Category = c.String(),
                        Type = c.String(),
                        IsActive = c.Boolean(nullable: false),
                        Owner = c.String(nullable: false),
                        Remarks = c.String(),
                        ContactPerson = c.String(nullable: false),
                        mail = c.String(maxLength: 255),
                        mob = c.String(maxLength: 255),
                        landl = c.String(maxLength: 255),
                        Latitude = c.Single(nullable: false),
                        Longitude = c.Single(nullable: false),
                        Description = c.String(),
                        Website = c.String(maxLength: 255),
                        CreatedBy = c.String(nullable: false, maxLength: 255),
                        UpdatedBy = c.String(nullable: false, maxLength: 255),
                        Notes = c.String(),
                        Fax = c.String(maxLength: 255),
                        Tags = c.String(),
                        Source = c.String(),
                        Status = c.String(),
                        ClosedOn = c.DateTime(precision: 7, storeType: "datetime2"),
                        upd_time = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        ins_time = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        Comments = c.String(),
                    })
                .PrimaryKey(t => t.ID);
            
            CreateTable(
                "dbo.Contacts",
                c => new
                    {
                        ID = c.String(nullable: false, maxLength: 40),
                        Title = c.String(),
                        Description = c.String(),
                        CreatedBy = c.String(maxLength: 40),
                        SerialNo = c.Int(nullable: false, identity: true),
                        Remarks = c.String(),
                        Phone = c.String(nullable: false, maxLength: 15),
                        AltPhone = c.String(maxLength: 15),
                        Mobile = c.String(nullable: false, maxLength: 15),
                        Address = c.String(),
                        Name = c.String(nullable: false),
                        PinCode = c.String(nullable: false, maxLength: 10),
                        Email = c.String(),
                        IsActive = c.Boolean(nullable: false),
                        Notes = c.String(),
                        upd_time = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        ins_time = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.ID);
            
            CreateTable(
                "dbo.Users",
                c => new
                    {
                        id = c.String(nullable: false, maxLength: 40),
                        EID = c.Int(nullable: false, identity: true),
                        pass = c.String(maxLength: 40),
                        fname = c.String(nullable: false),
                        mname = c.String(),
                        lname = c.String(nullable: false),
                        mail = c.String(maxLength: 255),
                        mob = c.String(maxLength: 255),
                        landl = c.String(maxLength: 255),
                        des = c.String(),
                        salt = c.Single(nullable: false),
                        lastlogin = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.id);
            
        }
        
        public override void Down()
        {
            DropTable("dbo.Users");
            DropTable("dbo.Contacts");
            DropTable("dbo.Organizations");
            DropTable("dbo.PostDrafts");
            DropTable("dbo.PostAttachments");
        }
    }
}
