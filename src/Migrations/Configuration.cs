namespace LANVIRIA.Migrations
{
    using System.Data.Entity.Migrations;
    using LANVIRIA.Models;

    internal sealed class Configuration : DbMigrationsConfiguration<OSSDBContext>
    {
        public Configuration()
        {
            // Every model change needs its own explicit migration; the schema is never altered to
            // match the model automatically.
            AutomaticMigrationsEnabled = false;
        }

        protected override void Seed(OSSDBContext context)
        {
            //  This method will be called after migrating to the latest version.

            //  You can use the DbSet<T>.AddOrUpdate() helper extension method 
            //  to avoid creating duplicate seed data.
        }
    }
}
