using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace LANVIRIA.Migrations
{
    [GeneratedCode("EntityFramework.Migrations", "6.4.4")]
    public sealed partial class change_filequalitycompilation : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(change_filequalitycompilation));
        
        string IMigrationMetadata.Id
        {
            get { return "202010011339202_change-file-quality-compilation"; }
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
