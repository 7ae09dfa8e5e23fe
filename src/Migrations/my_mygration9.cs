/*
 * Up creates the password_history table and then drops Outbox. Down rebuilds Outbox with its four
 * columns and then drops password_history, so running Down restores only the structure of Outbox,
 * never its rows.
 */
namespace LANVIRIA.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    // Id, Source and Target of this migration are in my_mygration9.Designer.cs.
    public partial class my_mygration9 : DbMigration
    {
        public override void Up()
        {
            // id is an identity primary key, and username and password are capped at 40 and 255
            // non-Unicode characters. Both times use datetime2 with precision 0, so they keep
            // whole seconds only.
            CreateTable(
                "dbo.password_history",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        username = c.String(maxLength: 40, unicode: false),
                        password = c.String(maxLength: 255, unicode: false),
                        role = c.String(unicode: false),
                        full_name = c.String(unicode: false),
                        phone = c.String(unicode: false),
                        email = c.String(unicode: false),
                        level = c.String(unicode: false),
                        Addi_Info = c.String(unicode: false),
                        tinnguong_id = c.String(unicode: false),
                        RecordTime = c.DateTime(precision: 0, storeType: "datetime2"),
                        pwdTime = c.DateTime(precision: 0, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.id);
            
            // Every row in Outbox is discarded at this point.
            DropTable("dbo.Outbox");
        }
        
        public override void Down()
        {
            // The shape matches what Outbox had before Up, so a later Up can drop it again.
            CreateTable(
                "dbo.Outbox",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        Source = c.Int(nullable: false),
                        Data = c.String(unicode: false),
                        DateTime = c.DateTime(nullable: false, precision: 0, storeType: "datetime2"),
                    })
                .PrimaryKey(t => t.ID);
            
            // Any password history recorded since Up ran is deleted along with the table.
            DropTable("dbo.password_history");
        }
    }
}
