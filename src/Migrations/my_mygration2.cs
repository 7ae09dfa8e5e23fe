/*
 * Defines a schema step that creates the TDoi_TB table and adds nineteen columns to the existing
 * TLoai_TB table, with Down undoing both. Up and Down are run by the migrations framework, not
 * called directly, and Down is written as the exact mirror of Up so the schema can be rolled back
 * to its prior state.
 */
namespace LANVIRIA.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class my_mygration2 : DbMigration
    {
        /// <summary>
        /// Creates the table first and then widens TLoai_TB; the two steps touch different tables,
        /// so neither depends on the other.
        /// </summary>
        public override void Up()
        {
            // Id is a database-generated long key. soSeri and soPhieuDen are the only strings
            // capped at 40 characters; the rest are unbounded. ngayDS, ngayDT and ngayDX are
            // required datetime2(7), while ngayDen and ngayDi may be null. soLuong holds values
            // such as 1234.56 at decimal(18,2).
            CreateTable(
                "dbo.TDoi_TB",
                c => new
                    {
                        Id = c.Long(nullable: false, identity: true),
                        loaiDoi = c.String(),
                        maTB = c.String(),
                        tenTB = c.String(),
                        soSeri = c.String(maxLength: 40),
                        mauCu = c.String(),
                        mauMoi = c.String(),
                        ghiChu = c.String(),
                        lyDo = c.String(),
                        giaCanh = c.Long(),
                        userDS = c.String(),
                        userDT = c.String(),
                        userDX = c.String(),
                        ngayDS = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        ngayDT = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        ngayDX = c.DateTime(nullable: false, precision: 7, storeType: "datetime2"),
                        soLuong = c.Decimal(nullable: false, precision: 18, scale: 2),
                        soChungTu = c.String(),
                        ngayDen = c.DateTime(precision: 7, storeType: "datetime2"),
                        userDen = c.String(),
                        soPhieuDen = c.String(maxLength: 40),
                        userDi = c.String(),
                        ngayDi = c.DateTime(precision: 7, storeType: "datetime2"),
                        trangThai = c.String(),
                        nguoiTao = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            // doiGiaCanh is a required long, whereas the matching giaCanh column in TDoi_TB is
            // nullable.
            AddColumn("dbo.TLoai_TB", "doiGiaCanh", c => c.Long(nullable: false));
            AddColumn("dbo.TLoai_TB", "doiMauDS", c => c.String());
            AddColumn("dbo.TLoai_TB", "doiMauDT", c => c.String());
            AddColumn("dbo.TLoai_TB", "doiMauDX", c => c.String());
            // These DateTime columns give no precision or storeType, so they take the provider's
            // default DateTime mapping rather than the datetime2(7) used in TDoi_TB.
            AddColumn("dbo.TLoai_TB", "doiNgayDS_T_den", c => c.DateTime(nullable: false));
            AddColumn("dbo.TLoai_TB", "doiNgayDT_T_den", c => c.DateTime(nullable: false));
            AddColumn("dbo.TLoai_TB", "doiNgayDX_T_den", c => c.DateTime(nullable: false));
            AddColumn("dbo.TLoai_TB", "doiSL_DS", c => c.Decimal(nullable: false, precision: 18, scale: 2));
            AddColumn("dbo.TLoai_TB", "doiSL_DT", c => c.Decimal(nullable: false, precision: 18, scale: 2));
            AddColumn("dbo.TLoai_TB", "doiSL_DX", c => c.Decimal(nullable: false, precision: 18, scale: 2));
            AddColumn("dbo.TLoai_TB", "doiSoChungTuDS", c => c.String());
            AddColumn("dbo.TLoai_TB", "doiSoChungTuDT", c => c.String());
            AddColumn("dbo.TLoai_TB", "doiSoChungTuDX", c => c.String());
            // doiSoPhieuT_den and doiSoPhieu_T_den are two separate columns whose names differ
            // only by one underscore, and both are required DateTime.
            AddColumn("dbo.TLoai_TB", "doiSoPhieuT_den", c => c.DateTime(nullable: false));
            AddColumn("dbo.TLoai_TB", "doiSoPhieu_T_den", c => c.DateTime(nullable: false));
            AddColumn("dbo.TLoai_TB", "doiSoPhieu_T_di", c => c.DateTime(nullable: false));
            AddColumn("dbo.TLoai_TB", "doiUserDS", c => c.String());
            AddColumn("dbo.TLoai_TB", "doiUserDT", c => c.String());
            AddColumn("dbo.TLoai_TB", "doiUserDX", c => c.String());
        }
        
        /// <summary>
        /// Runs only when rolling back past this step. Every column and row dropped here loses its
        /// data.
        /// </summary>
        public override void Down()
        {
            // Columns are dropped in the reverse of the order Up added them, from doiUserDX back
            // to doiGiaCanh.
            DropColumn("dbo.TLoai_TB", "doiUserDX");
            DropColumn("dbo.TLoai_TB", "doiUserDT");
            DropColumn("dbo.TLoai_TB", "doiUserDS");
            DropColumn("dbo.TLoai_TB", "doiSoPhieu_T_di");
            DropColumn("dbo.TLoai_TB", "doiSoPhieu_T_den");
            DropColumn("dbo.TLoai_TB", "doiSoPhieuT_den");
            DropColumn("dbo.TLoai_TB", "doiSoChungTuDX");
            DropColumn("dbo.TLoai_TB", "doiSoChungTuDT");
            DropColumn("dbo.TLoai_TB", "doiSoChungTuDS");
            DropColumn("dbo.TLoai_TB", "doiSL_DX");
            DropColumn("dbo.TLoai_TB", "doiSL_DT");
            DropColumn("dbo.TLoai_TB", "doiSL_DS");
            DropColumn("dbo.TLoai_TB", "doiNgayDX_T_den");
            DropColumn("dbo.TLoai_TB", "doiNgayDT_T_den");
            DropColumn("dbo.TLoai_TB", "doiNgayDS_T_den");
            DropColumn("dbo.TLoai_TB", "doiMauDX");
            DropColumn("dbo.TLoai_TB", "doiMauDT");
            DropColumn("dbo.TLoai_TB", "doiMauDS");
            DropColumn("dbo.TLoai_TB", "doiGiaCanh");
            // The table is dropped last, mirroring its creation as the first step of Up.
            DropTable("dbo.TDoi_TB");
        }
    }
}
