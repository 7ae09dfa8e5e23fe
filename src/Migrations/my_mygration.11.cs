namespace LANVIRIA.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    
    public sealed partial class my_mygration : DbMigration, IMigrationMetadata
    {
    }
}
