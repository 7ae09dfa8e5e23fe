namespace LANVIRIA.Migrations
{
    using TORDAFEN.Helpers;
    using TORDAFEN.Models;
    using TORDAFEN.Models.GpopDB.SourceSync;
    using Newtonsoft.Json;
    using System.Data.Entity;
    using System.Data.Entity.Migrations;
    using System.Security.Policy;
    using Z.EntityFramework.Plus;

    internal sealed class Configuration : DbMigrationsConfiguration<Models.LANVIRIAEntities>
    {
        public Configuration()
        {
            // Schema changes happen only through explicit migration classes, never inferred from
            // the model.
            AutomaticMigrationsEnabled = false;
        }
    }
}
