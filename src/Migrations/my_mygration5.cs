/*
 * Extends the Components table with many identity- and directory-style fields, and adds an
 * objectGUID string to IDENTITYtables. It also makes IDENTITYtables.Code nullable, capped at 128
 * characters, with its unique index renamed to NameIndex. Up applies these changes and Down
 * reverses them in mirrored order.
 */
namespace LANVIRIA.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class my_mygration5 : DbMigration
    {
        public override void Up()
        {
            // The old unique index on Code is dropped first because SQL Server will not alter a
            // column that an index depends on. It is rebuilt after the AlterColumn call.
            DropIndex("dbo.IDENTITYtables", new[] { "Code" });
            // Plain String() with no maxLength maps to an unbounded, nullable string column.
            AddColumn("dbo.IDENTITYtables", "objectGUID", c => c.String());
            AddColumn("dbo.Components", "objectGUID", c => c.String());
            // The Boolean, Int and Long columns declared with nullable: false cannot hold NULL.
            // Rows already in Components need a value for each of them when the column is added.
            AddColumn("dbo.Components", "createdInAD", c => c.Boolean(nullable: false));
            AddColumn("dbo.Components", "userID", c => c.Int(nullable: false));
            AddColumn("dbo.Components", "SiteID", c => c.Int(nullable: false));
            AddColumn("dbo.Components", "EmployeNO", c => c.String());
            AddColumn("dbo.Components", "Email", c => c.String());
            AddColumn("dbo.Components", "FirstName", c => c.String());
            AddColumn("dbo.Components", "LastName", c => c.String());
            // Phone and fax numbers are stored as 64-bit integers, so leading zeros and characters
            // such as "+" are not kept.
            AddColumn("dbo.Components", "PhoneNO1", c => c.Long(nullable: false));
            AddColumn("dbo.Components", "PhoneNO2", c => c.Long(nullable: false));
            AddColumn("dbo.Components", "Mobile", c => c.Long(nullable: false));
            AddColumn("dbo.Components", "FaxNO1", c => c.Long(nullable: false));
            AddColumn("dbo.Components", "FaxNO2", c => c.Long(nullable: false));
            AddColumn("dbo.Components", "Address", c => c.String());
            AddColumn("dbo.Components", "webaddress", c => c.String());
            AddColumn("dbo.Components", "titleDepartment", c => c.String());
            AddColumn("dbo.Components", "city", c => c.String());
            AddColumn("dbo.Components", "state", c => c.String());
            AddColumn("dbo.Components", "country", c => c.String());
            AddColumn("dbo.Components", "description", c => c.String());
            // The two datetime2 columns omit nullable: false, so both accept NULL, and precision 7
            // keeps 100-nanosecond resolution.
            AddColumn("dbo.Components", "lastInADSyncDate", c => c.DateTime(precision: 7, storeType: "datetime2"));
            AddColumn("dbo.Components", "createdDate", c => c.DateTime(precision: 7, storeType: "datetime2"));
            // All the directory counters and flags from here down are non-nullable doubles. A
            // whole number above 2^53 would lose precision in this type.
            AddColumn("dbo.Components", "objectSid", c => c.Double(nullable: false));
            AddColumn("dbo.Components", "objectGuidLocalValDb", c => c.Double(nullable: false));
            AddColumn("dbo.Components", "userAccountControlInt", c => c.Double(nullable: false));
            AddColumn("dbo.Components", "UACComplexValues", c => c.Double(nullable: false));
            AddColumn("dbo.Components", "lastLogon", c => c.Double(nullable: false));
            AddColumn("dbo.Components", "lastLogoff", c => c.Double(nullable: false));
            AddColumn("dbo.Components", "pwdLastSet", c => c.Double(nullable: false));
            AddColumn("dbo.Components", "accountExpires", c => c.Double(nullable: false));
            AddColumn("dbo.Components", "badPwdCount", c => c.Double(nullable: false));
            AddColumn("dbo.Components", "adminCount", c => c.Double(nullable: false));
            AddColumn("dbo.Components", "local_policy_flag", c => c.Double(nullable: false));
            AddColumn("dbo.Components", "codePage", c => c.Double(nullable: false));
            // Without nullable: false, Code becomes nullable. The 128-character cap keeps it
            // usable as an index key, which an unbounded string column is not.
            AlterColumn("dbo.IDENTITYtables", "Code", c => c.String(maxLength: 128));
            // A unique index on a nullable column in SQL Server still admits only one NULL row, so
            // a second row with no Code fails to insert.
            CreateIndex("dbo.IDENTITYtables", "Code", unique: true, name: "NameIndex");
        }
        
        /// <summary>
        /// Down undoes Up step by step in reverse order, so a schema after Up returns to the shape
        /// it had before.
        /// </summary>
        public override void Down()
        {
            // The index is dropped by the name Up gave it, since the column must again be free of
            // indexes before it can be altered.
            DropIndex("dbo.IDENTITYtables", "NameIndex");
            // Restoring NOT NULL fails if any row in IDENTITYtables has a NULL Code at rollback
            // time.
            AlterColumn("dbo.IDENTITYtables", "Code", c => c.String(nullable: false, maxLength: 128));
            // Dropping these columns discards every value stored in them, and rolling forward
            // again does not bring that data back.
            DropColumn("dbo.Components", "codePage");
            DropColumn("dbo.Components", "local_policy_flag");
            DropColumn("dbo.Components", "adminCount");
            DropColumn("dbo.Components", "badPwdCount");
            DropColumn("dbo.Components", "accountExpires");
            DropColumn("dbo.Components", "pwdLastSet");
            DropColumn("dbo.Components", "lastLogoff");
            DropColumn("dbo.Components", "lastLogon");
            DropColumn("dbo.Components", "UACComplexValues");
            DropColumn("dbo.Components", "userAccountControlInt");
            DropColumn("dbo.Components", "objectGuidLocalValDb");
            DropColumn("dbo.Components", "objectSid");
            DropColumn("dbo.Components", "createdDate");
            DropColumn("dbo.Components", "lastInADSyncDate");
            DropColumn("dbo.Components", "description");
            DropColumn("dbo.Components", "country");
            DropColumn("dbo.Components", "state");
            DropColumn("dbo.Components", "city");
            DropColumn("dbo.Components", "titleDepartment");
            DropColumn("dbo.Components", "webaddress");
            DropColumn("dbo.Components", "Address");
            DropColumn("dbo.Components", "FaxNO2");
            DropColumn("dbo.Components", "FaxNO1");
            DropColumn("dbo.Components", "Mobile");
            DropColumn("dbo.Components", "PhoneNO2");
            DropColumn("dbo.Components", "PhoneNO1");
            DropColumn("dbo.Components", "LastName");
            DropColumn("dbo.Components", "FirstName");
            DropColumn("dbo.Components", "Email");
            DropColumn("dbo.Components", "EmployeNO");
            DropColumn("dbo.Components", "SiteID");
            DropColumn("dbo.Components", "userID");
            DropColumn("dbo.Components", "createdInAD");
            DropColumn("dbo.Components", "objectGUID");
            DropColumn("dbo.IDENTITYtables", "objectGUID");
            // No name is given here, so EF's default index naming is used. This matches the index
            // Up dropped by column rather than by name.
            CreateIndex("dbo.IDENTITYtables", "Code", unique: true);
        }
    }
}
