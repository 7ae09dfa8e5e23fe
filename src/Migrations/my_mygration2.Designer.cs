namespace LANVIRIA.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;

    [GeneratedCode("EntityFramework.Migrations", "6.4.4")]
    public sealed partial class my_mygration2 : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(my_mygration2));
        
        string IMigrationMetadata.Id
        {
            get { return "202303141456599_my_mygration"; }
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
