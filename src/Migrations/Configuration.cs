namespace LANVIRIA.Migrations
{
    using Newtonsoft.Json;
    using System.Data.Entity;
    using System.Data.Entity.Migrations;
    using System.Security.Policy;
    using LANVIRIA.Models;

    internal sealed class Configuration : DbMigrationsConfiguration<LANVIRIA.Models.OSSDBContext>
    {
        public Configuration()
        {
            // Schema changes happen only through explicit migration classes, never inferred from
            // the model.
            // Every model change needs its own explicit migration; the schema is never altered to
            // match the model automatically.
            AutomaticMigrationsEnabled = false;
        }

        protected override void Seed(LANVIRIA.Models.OSSDBContext context)
        {
            //  This method will be called after migrating to the latest version.

            //  You can use the DbSet<T>.AddOrUpdate() helper extension method 
            //  to avoid creating duplicate seed data.
        }
    }
}
