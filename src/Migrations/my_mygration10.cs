/*
 * Defines the schema change for one Entity Framework 6 code-first migration: Up creates nine SQL
 * Server tables, and Down drops the same nine tables in the reverse order. The Entity Framework
 * migrations runner calls Up when moving the database forward past this migration and Down when
 * rolling back below it, so the two methods must stay exact mirrors. No foreign keys or indexes
 * are declared, so each table stands on its own. The migration's identity and target model come
 * from the partial half of the class in the Designer file.
 */
namespace LANVIRIA.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    // The attribute, the Resources field and the Id, Source and Target members of this
    // migration are in my_mygration10.Designer.cs.
    public sealed partial class my_mygration10 : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// Builds each table with CreateTable and names its key with a chained PrimaryKey call. Any
        /// column added or removed here must also be handled in Down, or in a later migration, for
        /// a rollback to leave the schema as it was.
        /// </summary>
        public override void Up()
        {
            // Several names columns here have no maxLength, so c.String() gives an unbounded
            // string column. Only first_name (29) and postfix (255) are limited. trp is a bigint
            // (c.Long) and is the only key column.
            CreateTable(
                "dbo.tabletest3",
                c => new
                    {trp = c.Long(nullable: true),
                        job_title = c.String(),
                        first_name = c.String(maxLength: 29),
                        middle_name = c.String(),
                        last_name = c.String(),
                        full_name = c.String(),
                        postfix = c.String(maxLength: 255),
                        Nickname = c.String(),
                        email_1 = c.String(),
                        email_2 = c.String(),
                        email_3 = c.String(),
                        Adress_1 = c.String(),
                        adress_2 = c.String(),
                        city = c.String(),
                        state = c.String(),
                        zipcode = c.String(),
                        MailingState = c.String(),
                        phone_1 = c.String(),
                        phone_2 = c.String(),
                        phone_3 = c.String(),
                        fax_1 = c.String(),
                        fax_2 = c.String(),
                        fax_3 = c.String(),
                        phone_1_ext = c.String(),
                        phone_2_ext = c.String(),
                        phone_3_ext = c.String(),
                        fax_1_EXT = c.String(),
                        fax_2_ext = c.String(),
                        fax_3_ext = c.String(),
                        private_notes = c.String(),
                        public_notes = c.String(),
                        created_date = c.DateTime(precision: 7, storeType: "datetime2"),
                        modified_date = c.DateTime(precision: 7, storeType: "datetime2"),
                        companies = c.String(),
                    })
                .PrimaryKey(t => t.trp);
            
            // The key spans trp, increment and businessname, so a row is identified by the three
            // together. The two string key columns are bounded to 128 characters because an
            // unbounded string cannot be part of a SQL Server key. At up to 2 bytes per character,
            // the key is at most 8 + 256 + 256 = 520 bytes, which is under the 900-byte index key
            // limit. The remaining columns are unbounded.
            CreateTable(
                "dbo.tabletested_testbyseb",
                c => new
                    {trp = c.Long(nullable: true),
                        increment = c.String(nullable: true, maxLength: 128),
                        businessname = c.String(nullable: true, maxLength: 128),
                        job_title = c.String(),
                        first_name = c.String(),
                        middle_name = c.String(),
                        last_name = c.String(),
                        full_name = c.String(),
                        postfix = c.String(),
                        Nickname = c.String(),
                        email_1 = c.String(),
                        email_2 = c.String(),
                        email_3 = c.String(),
                        Adress_1 = c.String(),
                        adress_2 = c.String(),
                        city = c.String(),
                        state = c.String(),
                        zipcode = c.String(),
                        MailingState = c.String(),
                        phone_1 = c.String(),
                        fax_1 = c.String(),
                    })
                .PrimaryKey(t => new { t.trp, t.increment, t.businessname });
            
            // Every string column is capped at 255 characters. The two dates use datetime2 with
            // precision 7 instead of the provider's default date type. company_id here is a plain
            // column: no foreign key to dbo.company is declared.
            CreateTable(
                "dbo.tabletesttestinga22",
                c => new
                    {trp = c.Long(nullable: true),
                        companies = c.String(maxLength: 255),
                        Name_Quickbooks = c.String(maxLength: 255),
                        First_name = c.String(maxLength: 255),
                        Last_name = c.String(maxLength: 255),
                        internetweb_page = c.String(maxLength: 255),
                        email = c.String(maxLength: 255),
                        Address_one = c.String(maxLength: 255),
                        Address_two = c.String(maxLength: 255),
                        city = c.String(maxLength: 255),
                        zipcode = c.String(maxLength: 255),
                        Notes = c.String(maxLength: 255),
                        phone_home = c.String(maxLength: 255),
                        phone_work = c.String(maxLength: 255),
                        phone_main = c.String(maxLength: 255),
                        fax_main = c.String(maxLength: 255),
                        Created_date = c.DateTime(precision: 7, storeType: "datetime2"),
                        last_contact_date = c.DateTime(precision: 7, storeType: "datetime2"),
                        company_id = c.String(maxLength: 255),
                    })
                .PrimaryKey(t => t.trp);
            
            // Has the same column set as dbo.tabletesttestinga22 but two differences. The key is
            // named id instead of trp. The last column is tempLanretec instead of company_id. A
            // change to one of these two tables is not carried over to the other.
            CreateTable(
                "dbo.tabletesty5",
                c => new
                    {id = c.Long(nullable: true),
                        companies = c.String(maxLength: 255),
                        Name_Quickbooks = c.String(maxLength: 255),
                        First_name = c.String(maxLength: 255),
                        Last_name = c.String(maxLength: 255),
                        internetweb_page = c.String(maxLength: 255),
                        email = c.String(maxLength: 255),
                        Address_one = c.String(maxLength: 255),
                        Address_two = c.String(maxLength: 255),
                        city = c.String(maxLength: 255),
                        zipcode = c.String(maxLength: 255),
                        Notes = c.String(maxLength: 255),
                        phone_home = c.String(maxLength: 255),
                        phone_work = c.String(maxLength: 255),
                        phone_main = c.String(maxLength: 255),
                        fax_main = c.String(maxLength: 255),
                        Created_date = c.DateTime(precision: 7, storeType: "datetime2"),
                        last_contact_date = c.DateTime(precision: 7, storeType: "datetime2"),
                        tempLanretec = c.String(maxLength: 255),
                    })
                .PrimaryKey(t => t.id);
            
            // Uses an int key (c.Int) rather than the bigint used by the contact-style tables.
            // tabletimestamp is stored as a bigint value, not as a SQL rowversion or date column.
            CreateTable(
                "dbo.tablex",
                c => new
                    {id = c.Int(nullable: true),
                        okodata = c.String(maxLength: 255),
                        tabletimestamp = c.Long(),
                        lastokotest = c.String(maxLength: 255),
                        valiandatelolt = c.DateTime(precision: 7, storeType: "datetime2"),
                        valtime = c.DateTime(precision: 7, storeType: "datetime2"),
                        vali3 = c.String(maxLength: 255),
                    })
                .PrimaryKey(t => t.id);
            
            // The key is a string, company_id, bounded to 255 characters and declared non-null.
            // The tables that hold a company_id column only copy the value; no constraint links
            // them to this table.
            CreateTable(
                "dbo.company",
                c => new
                    {company_id = c.String(nullable: false, maxLength: 255),
                        last_activity = c.String(),
                        contact_date = c.DateTime(precision: 7, storeType: "datetime2"),
                        service_id = c.String(maxLength: 255),
                        d_date = c.DateTime(precision: 7, storeType: "datetime2"),
                        parent_test = c.String(maxLength: 255),
                        source = c.String(maxLength: 255),
                        postfix = c.String(maxLength: 255),
                    })
                .PrimaryKey(t => t.company_id);
            
            // The key is test_id, a non-null int. The columns named test_int_primary_key and
            // test_int_foreign_key are ordinary nullable ints; no key or constraint is placed on
            // them here. The smallint and tinyint test columns are created as plain int columns,
            // because c.Int is used for them.
            CreateTable(
                "dbo.t",
                c => new
                    {test_id = c.Int(nullable: false),
                        blazboss = c.String(maxLength: 255),
                        idcount = c.Int(),
                        feb = c.String(maxLength: 255),
                        marchword = c.String(maxLength: 255),
                        febId = c.Int(),
                        test_primary_key = c.String(maxLength: 255),
                        test_varchar_1 = c.String(maxLength: 255),
                        test_varchar_2 = c.String(maxLength: 255),
                        test_varchar_3 = c.String(maxLength: 255),
                        test_varchar_4 = c.String(maxLength: 255),
                        test_varchar_5 = c.String(maxLength: 255),
                        test_varchar_6 = c.String(maxLength: 255),
                        test_varchar_7 = c.String(maxLength: 255),
                        test_varchar_8 = c.String(maxLength: 255),
                        test_varchar_9 = c.String(maxLength: 255),
                        test_varchar_10 = c.String(maxLength: 255),
                        test_varchar_11 = c.String(maxLength: 255),
                        test_int_primary_key = c.Int(),
                        test_int_foreign_key = c.Int(),
                        test_int_1 = c.Int(),
                        test_bigint_1 = c.Long(),
                        test_smallint_1 = c.Int(),
                        test_tinyint_1 = c.Int(),
                        test_datetime_1 = c.DateTime(precision: 7, storeType: "datetime2"),
                        test_datetime_2 = c.DateTime(precision: 7, storeType: "datetime2"),
                        test_text_1 = c.String(maxLength: 255),
                    })
                .PrimaryKey(t => t.test_id);
            
            // This is the only table in this migration whose key is an identity column, so the
            // database assigns id values on insert. test is created as non-Unicode varchar(50)
            // because unicode is set to false.
            CreateTable(
                "dbo.testing",
                c => new
                    {id = c.Int(nullable: false, identity: true),
                        test = c.String(maxLength: 50, unicode: false),
                    })
                .PrimaryKey(t => t.id);
            
            // Combines the columns of dbo.tabletesttestinga22 with those of dbo.company
            // (contact_date, d_date, last_activity, parent_test, source, postfix) and adds field1.
            // Unlike in dbo.company, last_activity is bounded to 255 characters here.
            CreateTable(
                "dbo.wholetable",
                c => new
                    {trp = c.Long(nullable: true),
                        companies = c.String(maxLength: 255),
                        Name_Quickbooks = c.String(maxLength: 255),
                        First_name = c.String(maxLength: 255),
                        Last_name = c.String(maxLength: 255),
                        internetweb_page = c.String(maxLength: 255),
                        email = c.String(maxLength: 255),
                        Address_one = c.String(maxLength: 255),
                        Address_two = c.String(maxLength: 255),
                        city = c.String(maxLength: 255),
                        zipcode = c.String(maxLength: 255),
                        Notes = c.String(maxLength: 255),
                        phone_home = c.String(maxLength: 255),
                        phone_work = c.String(maxLength: 255),
                        phone_main = c.String(maxLength: 255),
                        fax_main = c.String(maxLength: 255),
                        created_date = c.DateTime(precision: 7, storeType: "datetime2"),
                        last_contact_date = c.DateTime(precision: 7, storeType: "datetime2"),
                        contact_date = c.DateTime(precision: 7, storeType: "datetime2"),
                        d_date = c.DateTime(precision: 7, storeType: "datetime2"),
                        company_id = c.String(maxLength: 255),
                        last_activity = c.String(maxLength: 255),
                        parent_test = c.String(maxLength: 255),
                        source = c.String(maxLength: 255),
                        postfix = c.String(maxLength: 255),
                        field1 = c.String(maxLength: 255),
                    })
                .PrimaryKey(t => t.trp);
            
        }
        
        /// <summary>
        /// Undoes Up by removing each table it created, together with all rows stored in it.
        /// Running Down after Up leaves none of the nine tables behind.
        /// </summary>
        public override void Down()
        {
            // Drops run in the reverse order of creation, starting with the table Up created last.
            // Because no foreign keys exist between these tables, the order is not forced by
            // constraints, but keeping it mirrored makes it easy to compare Down with Up.
            DropTable("dbo.wholetable");
            DropTable("dbo.testing");
            DropTable("dbo.t");
            DropTable("dbo.company");
            DropTable("dbo.tablex");
            DropTable("dbo.tabletesty5");
            DropTable("dbo.tabletesttestinga22");
            DropTable("dbo.tabletested_testbyseb");
            // dbo.tabletest3 was created first in Up, so it is removed last. A table added to Up
            // later belongs at the top of this list.
            DropTable("dbo.tabletest3");
        }
    }
}
