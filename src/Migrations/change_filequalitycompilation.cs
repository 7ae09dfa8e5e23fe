/*
 * Adds seventeen columns to dbo.file_quality in Up, then links one of them to dbo.organizations
 * through an index and a foreign key, and Down undoes all of it in reverse order. None of the new
 * columns passes nullable: false, so existing rows keep working with NULL in each of them.
 */
namespace LANVIRIA.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class change_filequalitycompilation : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.file_quality", "Doi_tac_khai_thac_psc", c => c.String(maxLength: 7));
            AddColumn("dbo.file_quality", "So_PSC_khai_thac", c => c.String(maxLength: 255));
            AddColumn("dbo.file_quality", "So_PSC_lap_dat", c => c.String(maxLength: 255));
            AddColumn("dbo.file_quality", "Trang_thai_tao_so_PSC", c => c.Boolean());
            AddColumn("dbo.file_quality", "So_PSC_tao", c => c.String(maxLength: 255));
            AddColumn("dbo.file_quality", "So_PSC_thanh_toan", c => c.String(maxLength: 255));
            AddColumn("dbo.file_quality", "Trang_thai_thanh_toan", c => c.Boolean());
            AddColumn("dbo.file_quality", "So_PO_Tai_Chinh_PTT", c => c.String(maxLength: 255));
            AddColumn("dbo.file_quality", "So_PSC_mua_sim", c => c.String(maxLength: 255));
            AddColumn("dbo.file_quality", "Trang_thai_mua_sim", c => c.Boolean());
            AddColumn("dbo.file_quality", "So_PSC_mua_hang", c => c.String(maxLength: 255));
            AddColumn("dbo.file_quality", "Trang_thai_mua_hang", c => c.Boolean());
            AddColumn("dbo.file_quality", "So_PSC_ban_hang", c => c.String(maxLength: 255));
            AddColumn("dbo.file_quality", "Trang_thai_ban_hang", c => c.Boolean());
            AddColumn("dbo.file_quality", "So_PO_hang_hoa", c => c.String(maxLength: 255));
            AddColumn("dbo.file_quality", "So_PSC_ban_hang_dich_vu", c => c.String(maxLength: 255));
            AddColumn("dbo.file_quality", "Trang_thai_ban_hang_dich_vu", c => c.Boolean());
            // The index is created before the foreign key so that lookups and constraint checks on
            // the partner code can use it.
            CreateIndex("dbo.file_quality", "Doi_tac_khai_thac_psc");
            // From here on, inserting or updating a row with a partner code that organizations
            // lacks fails, while NULL stays allowed.
            AddForeignKey("dbo.file_quality", "Doi_tac_khai_thac_psc", "dbo.organizations", "cat_organization_code");
        }
        
        public override void Down()
        {
            // The constraint has to go first, since the index and the column it relies on cannot
            // be dropped while it still refers to them.
            DropForeignKey("dbo.file_quality", "Doi_tac_khai_thac_psc", "dbo.organizations");
            DropIndex("dbo.file_quality", new[] { "Doi_tac_khai_thac_psc" });
            // Columns are dropped in the reverse of the order Up added them, and the data in each
            // is lost for good.
            DropColumn("dbo.file_quality", "Trang_thai_ban_hang_dich_vu");
            DropColumn("dbo.file_quality", "So_PSC_ban_hang_dich_vu");
            DropColumn("dbo.file_quality", "So_PO_hang_hoa");
            DropColumn("dbo.file_quality", "Trang_thai_ban_hang");
            DropColumn("dbo.file_quality", "So_PSC_ban_hang");
            DropColumn("dbo.file_quality", "Trang_thai_mua_hang");
            DropColumn("dbo.file_quality", "So_PSC_mua_hang");
            DropColumn("dbo.file_quality", "Trang_thai_mua_sim");
            DropColumn("dbo.file_quality", "So_PSC_mua_sim");
            DropColumn("dbo.file_quality", "So_PO_Tai_Chinh_PTT");
            DropColumn("dbo.file_quality", "Trang_thai_thanh_toan");
            DropColumn("dbo.file_quality", "So_PSC_thanh_toan");
            DropColumn("dbo.file_quality", "So_PSC_tao");
            DropColumn("dbo.file_quality", "Trang_thai_tao_so_PSC");
            DropColumn("dbo.file_quality", "So_PSC_lap_dat");
            DropColumn("dbo.file_quality", "So_PSC_khai_thac");
            DropColumn("dbo.file_quality", "Doi_tac_khai_thac_psc");
        }
    }
}
