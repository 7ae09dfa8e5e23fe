/*
 * Defines one Entity Framework migration for a SQL Server schema: Up creates twelve tables, adds
 * six columns across three tables, and adds two more indexes and foreign keys, while Down removes
 * all of it again. Up runs in dependency order, creating each table before a later step points at
 * it and adding a column before its index and foreign key. Down works through the same objects by
 * kind, dropping every foreign key first, then indexes, then columns, then tables, so no drop is
 * blocked by a constraint still in place. The tables staff_members, staff_menu_templates,
 * staff_menu_items, lng_keys, languages, keys and staff_menu are referenced or altered but not
 * created here, so they must already exist.
 */
namespace LANVIRIA.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    // No Designer part gives this migration an Id, so Migrations does not list it until one is
    // added.
    public partial class my_mygration8 : DbMigration
    {
        /// <summary>
        /// Each CreateTable call takes an anonymous type whose property names become column names
        /// and whose builders set type, length and nullability; PrimaryKey, ForeignKey and Index
        /// chain onto that table. A column built without nullable: false is nullable, which covers
        /// nearly every column here apart from the identity keys, the translations columns and the
        /// id_language_doc column added to confirmation_documents.
        /// </summary>
        public override void Up()
        {
            // Its integer identity key id_application_action is what both
            // application_actions_staff and application_actions_templates reference, so this table
            // has to be created before them.
            CreateTable(
                "dbo.application_actions",
                c => new
                    {
                        id_application_action = c.Int(nullable: false, identity: true),
                        application_action = c.String(maxLength: 50),
                        title = c.String(maxLength: 50),
                        description = c.String(),
                        translation_key = c.String(maxLength: 50),
                    })
                .PrimaryKey(t => t.id_application_action);
            
            // Links one action to one staff member with allow and deny flags. Both reference
            // columns are nullable, so a row may carry no reference and the database checks one
            // only when it is present. Each gets its own index so lookups by action or by staff
            // member avoid a scan. id_staff_member is a long, and a foreign key column must match
            // the type of the key it references.
            CreateTable(
                "dbo.application_actions_staff",
                c => new
                    {
                        id_action_staff = c.Int(nullable: false, identity: true),
                        id_application_action = c.Int(),
                        id_staff_member = c.Long(),
                        allow = c.Boolean(),
                        deny = c.Boolean(),
                    })
                .PrimaryKey(t => t.id_action_staff)
                .ForeignKey("dbo.application_actions", t => t.id_application_action)
                .ForeignKey("dbo.staff_members", t => t.id_staff_member)
                .Index(t => t.id_application_action)
                .Index(t => t.id_staff_member);
            
            // Same shape as application_actions_staff, but the second reference goes to
            // staff_menu_templates through an int column. Its key keeps the name id_action_staff,
            // so any mapping of this table must use that column name.
            CreateTable(
                "dbo.application_actions_templates",
                c => new
                    {
                        id_action_staff = c.Int(nullable: false, identity: true),
                        id_application_action = c.Int(),
                        id_staff_menu_template = c.Int(),
                        allow = c.Boolean(),
                        deny = c.Boolean(),
                    })
                .PrimaryKey(t => t.id_action_staff)
                .ForeignKey("dbo.application_actions", t => t.id_application_action)
                .ForeignKey("dbo.staff_menu_templates", t => t.id_staff_menu_template)
                .Index(t => t.id_application_action)
                .Index(t => t.id_staff_menu_template);
            
            // expdate and pay_till use the date store type, so any time of day written to them is
            // dropped. The id_key_move and id_language_doc columns are not declared here; Up adds
            // them near its end, after every CreateTable call.
            CreateTable(
                "dbo.confirmation_documents",
                c => new
                    {
                        id_confirmation_document = c.Int(nullable: false, identity: true),
                        renter_full_name = c.String(maxLength: 100),
                        renter_full_address = c.String(maxLength: 500),
                        expdate = c.DateTime(storeType: "date"),
                        provider = c.String(maxLength: 100),
                        user_reference = c.String(maxLength: 50),
                        phone = c.String(maxLength: 50),
                        renter_company_name = c.String(maxLength: 100),
                        renter_legal_status = c.String(maxLength: 50),
                        pay_till = c.DateTime(storeType: "date"),
                        editor_type = c.String(maxLength: 20),
                    })
                .PrimaryKey(t => t.id_confirmation_document);
            
            // The @ prefixes only let the C# keywords in and out serve as property names; the
            // resulting columns are named in and out. default_expiry_time is smalldatetime, which
            // keeps whole minutes only and covers a narrower range than datetime2, so values
            // outside it are rejected.
            CreateTable(
                "dbo.move_types",
                c => new
                    {
                        id_move_type = c.Int(nullable: false, identity: true),
                        id_translation = c.String(maxLength: 50),
                        slug = c.String(maxLength: 50),
                        description = c.String(),
                        @in = c.Boolean(),
                        @out = c.Boolean(),
                        move = c.Boolean(),
                        production = c.Boolean(),
                        active = c.Boolean(),
                        from_staff_list = c.Boolean(),
                        confirm_field = c.Boolean(),
                        ask_for_service_description = c.Boolean(),
                        ask_for_out_doc_no = c.Boolean(),
                        should_be_verified = c.Boolean(),
                        ask_for_expiry_time = c.Boolean(),
                        default_expiry_time = c.DateTime(storeType: "smalldatetime"),
                        max_expiry_hours = c.Int(),
                        max_business_hours = c.Int(),
                        end_current_move_on_new_move = c.Boolean(),
                        ask_for_service_list_at_in = c.Boolean(),
                        ask_for_service_list_at_out = c.Boolean(),
                        auto_completed = c.Boolean(),
                        is_short_movement = c.Boolean(),
                        on_staying = c.Boolean(),
                    })
                .PrimaryKey(t => t.id_move_type);
            
            // Has no foreign keys in either direction in this migration. The length limits, such
            // as 20 characters for application and controller, are enforced by the database, so a
            // longer value fails on insert.
            CreateTable(
                "dbo.applications",
                c => new
                    {
                        id_application = c.Int(nullable: false, identity: true),
                        application = c.String(maxLength: 20),
                        icon_url = c.String(maxLength: 300),
                        title = c.String(maxLength: 50),
                        description = c.String(maxLength: 50),
                        controller = c.String(maxLength: 20),
                        is_overrides = c.Boolean(),
                        is_overriden = c.Boolean(),
                    })
                .PrimaryKey(t => t.id_application);
            
            // id_contract_file, id_contract and id_staff_member are plain columns with no foreign
            // key or index, so the database accepts any value in them, including ids that match no
            // row. The four date columns use datetime2 with precision 7, which keeps time down to
            // 100 nanoseconds.
            CreateTable(
                "dbo.documents",
                c => new
                    {
                        id_document = c.Long(nullable: false, identity: true),
                        document_name = c.String(maxLength: 255),
                        file_name = c.String(maxLength: 255),
                        id_contract_file = c.Long(),
                        id_contract = c.Long(),
                        type = c.String(maxLength: 50),
                        uploaded_by_type = c.String(maxLength: 50),
                        created_by_type = c.String(maxLength: 20),
                        date_created = c.DateTime(precision: 7, storeType: "datetime2"),
                        date_updated = c.DateTime(precision: 7, storeType: "datetime2"),
                        date_verified = c.DateTime(precision: 7, storeType: "datetime2"),
                        date_signed = c.DateTime(precision: 7, storeType: "datetime2"),
                        id_staff_member = c.Long(),
                        client_signature_url = c.String(maxLength: 300),
                        is_signed_confirmation = c.Boolean(),
                    })
                .PrimaryKey(t => t.id_document);
            
            // Holds only a long identity key and a name of up to 50 characters; nothing in this
            // migration references it.
            CreateTable(
                "dbo.document_types",
                c => new
                    {
                        id_document_type = c.Long(nullable: false, identity: true),
                        document_type = c.String(maxLength: 50),
                    })
                .PrimaryKey(t => t.id_document_type);
            
            // Its first 22 columns match legacy_moves2 name for name and type for type; the
            // remaining ones exist only here. Apart from id_language_doc, which gets an index and
            // a foreign key at the end of Up, no id_ column here is checked against another table.
            // id_language_doc_out has no length limit, index or constraint.
            CreateTable(
                "dbo.key_moves",
                c => new
                    {
                        id_key_move = c.Long(nullable: false, identity: true),
                        id_key = c.Long(),
                        id_renter = c.Long(),
                        host_name = c.String(maxLength: 100),
                        host_id = c.Long(),
                        current_move = c.Boolean(),
                        date_in = c.DateTime(precision: 7, storeType: "datetime2"),
                        date_out = c.DateTime(precision: 7, storeType: "datetime2"),
                        id_user_in = c.Long(),
                        id_user_out = c.Long(),
                        note = c.String(maxLength: 200),
                        out_doc_no = c.String(maxLength: 100),
                        in_doc_no = c.String(maxLength: 100),
                        expiry_time = c.DateTime(precision: 7, storeType: "datetime2"),
                        client_has_key = c.Boolean(),
                        client_has_old_key = c.Boolean(),
                        id_client_in = c.Long(),
                        id_client_out = c.Long(),
                        id_move_element_in = c.Long(),
                        id_move_element_out = c.Long(),
                        client_type = c.String(maxLength: 20),
                        id_move_type_out = c.Int(),
                        date_scheduled_in = c.DateTime(precision: 7, storeType: "datetime2"),
                        date_scheduled_out = c.DateTime(precision: 7, storeType: "datetime2"),
                        verified = c.Boolean(),
                        parental_notated = c.Boolean(),
                        id_client_host = c.Long(),
                        load_in_worker1 = c.String(maxLength: 100),
                        load_out_worker1 = c.String(maxLength: 100),
                        load_in_worker2 = c.String(maxLength: 100),
                        load_out_worker2 = c.String(maxLength: 100),
                        load_in_worker3 = c.String(maxLength: 100),
                        load_out_worker3 = c.String(maxLength: 100),
                        driver_name = c.String(maxLength: 100),
                        handling_time = c.Int(),
                        in_invoice_no = c.String(maxLength: 100),
                        loading_worker_1 = c.String(maxLength: 50),
                        loading_worker_2 = c.String(maxLength: 50),
                        loading_worker_3 = c.String(maxLength: 50),
                        out_invoice_no = c.String(maxLength: 100),
                        id_language_doc = c.String(maxLength: 100),
                        id_language_doc_out = c.String(),
                    })
                .PrimaryKey(t => t.id_key_move);
            
            // Created with the same leading columns as key_moves but with no index or foreign key
            // at all, so every reference column in it is unchecked.
            CreateTable(
                "dbo.legacy_moves2",
                c => new
                    {
                        id_key_move = c.Long(nullable: false, identity: true),
                        id_key = c.Long(),
                        id_renter = c.Long(),
                        host_name = c.String(maxLength: 100),
                        host_id = c.Long(),
                        current_move = c.Boolean(),
                        date_in = c.DateTime(precision: 7, storeType: "datetime2"),
                        date_out = c.DateTime(precision: 7, storeType: "datetime2"),
                        id_user_in = c.Long(),
                        id_user_out = c.Long(),
                        note = c.String(maxLength: 200),
                        out_doc_no = c.String(maxLength: 100),
                        in_doc_no = c.String(maxLength: 100),
                        expiry_time = c.DateTime(precision: 7, storeType: "datetime2"),
                        client_has_key = c.Boolean(),
                        client_has_old_key = c.Boolean(),
                        id_client_in = c.Long(),
                        id_client_out = c.Long(),
                        id_move_element_in = c.Long(),
                        id_move_element_out = c.Long(),
                        client_type = c.String(maxLength: 20),
                        id_move_type_out = c.Int(),
                    })
                .PrimaryKey(t => t.id_key_move);
            
            // References staff_members and staff_menu_items through nullable, indexed columns.
            // duration_hours and duration_minutes are two separate ints, so 90 minutes can be
            // stored as 1 and 30 or as 0 and 90; nothing in the schema forces one form.
            CreateTable(
                "dbo.staff_actions",
                c => new
                    {
                        id_staff_action = c.Int(nullable: false, identity: true),
                        id_staff_member = c.Long(),
                        id_staff_menu_item = c.Int(),
                        start_time = c.DateTime(precision: 7, storeType: "datetime2"),
                        duration_hours = c.Int(),
                        duration_minutes = c.Int(),
                        date_created = c.DateTime(precision: 7, storeType: "datetime2"),
                        date_deleted = c.DateTime(precision: 7, storeType: "datetime2"),
                        date_updated = c.DateTime(precision: 7, storeType: "datetime2"),
                        date_verified = c.DateTime(precision: 7, storeType: "datetime2"),
                        action = c.String(maxLength: 250),
                        description = c.String(maxLength: 500),
                    })
                .PrimaryKey(t => t.id_staff_action)
                .ForeignKey("dbo.staff_members", t => t.id_staff_member)
                .ForeignKey("dbo.staff_menu_items", t => t.id_staff_menu_item)
                .Index(t => t.id_staff_member)
                .Index(t => t.id_staff_menu_item);
            
            // The only table whose data columns are all required. Both foreign keys cascade, so
            // deleting a row in lng_keys or in languages deletes every translation that points at
            // it. id_language is a string of up to 100 characters, and the id_language_doc columns
            // that later reference languages use the same length.
            CreateTable(
                "dbo.translations",
                c => new
                    {
                        id_translation = c.Long(nullable: false, identity: true),
                        id_language = c.String(nullable: false, maxLength: 100),
                        id_lng_key = c.Long(nullable: false),
                        textDisplay = c.String(nullable: false),
                    })
                .PrimaryKey(t => t.id_translation)
                .ForeignKey("dbo.lng_keys", t => t.id_lng_key, cascadeDelete: true)
                .ForeignKey("dbo.languages", t => t.id_language, cascadeDelete: true)
                .Index(t => t.id_lng_key)
                .Index(t => t.id_language);
            
            // Both columns land on confirmation_documents, which this same Up has just created.
            // id_key_move is a plain nullable long with no foreign key, so it is not checked
            // against key_moves.
            AddColumn("dbo.confirmation_documents", "id_key_move", c => c.Long());
            // Required column; through the cascading foreign key added below, deleting a language
            // also deletes every confirmation document that references it.
            AddColumn("dbo.confirmation_documents", "id_language_doc", c => c.String(nullable: false, maxLength: 100));
            // keys and staff_menu are changed here but not created; the four new flags are
            // nullable, so rows already in those tables get null in them.
            AddColumn("dbo.keys", "issued_to_client", c => c.Boolean());
            AddColumn("dbo.staff_menu", "in", c => c.Boolean());
            AddColumn("dbo.staff_menu", "to_front_desk", c => c.Boolean());
            AddColumn("dbo.staff_menu", "out", c => c.Boolean());
            // Each index comes after its column exists; the key_moves column came from that
            // table's CreateTable call, the confirmation_documents one from the AddColumn above.
            CreateIndex("dbo.confirmation_documents", "id_language_doc");
            CreateIndex("dbo.key_moves", "id_language_doc");
            // Only this reference cascades. The key_moves one below does not, so deleting a
            // language still referenced by any key_moves row is refused as a whole, while one
            // referenced only by confirmation documents and translations takes those rows with it.
            AddForeignKey("dbo.confirmation_documents", "id_language_doc", "dbo.languages", "id_language", cascadeDelete: true);
            AddForeignKey("dbo.key_moves", "id_language_doc", "dbo.languages", "id_language");
        }
        
        /// <summary>
        /// Neither method passes a name for any foreign key or index, so each drop relies on EF
        /// deriving the same default name from the table, the column and, for keys, the referenced
        /// table; changing one of those in one method but not the other makes the drop miss its
        /// target.
        /// </summary>
        public override void Down()
        {
            // Foreign keys go first because SQL Server will not drop a table that another table's
            // constraint still references, such as application_actions while
            // application_actions_staff points at it, nor a column a constraint depends on. The
            // referenced tables staff_members, staff_menu_items, staff_menu_templates, lng_keys
            // and languages stay in place.
            DropForeignKey("dbo.translations", "id_language", "dbo.languages");
            DropForeignKey("dbo.translations", "id_lng_key", "dbo.lng_keys");
            DropForeignKey("dbo.staff_actions", "id_staff_menu_item", "dbo.staff_menu_items");
            DropForeignKey("dbo.staff_actions", "id_staff_member", "dbo.staff_members");
            DropForeignKey("dbo.key_moves", "id_language_doc", "dbo.languages");
            DropForeignKey("dbo.confirmation_documents", "id_language_doc", "dbo.languages");
            DropForeignKey("dbo.application_actions_templates", "id_staff_menu_template", "dbo.staff_menu_templates");
            DropForeignKey("dbo.application_actions_templates", "id_application_action", "dbo.application_actions");
            DropForeignKey("dbo.application_actions_staff", "id_staff_member", "dbo.staff_members");
            DropForeignKey("dbo.application_actions_staff", "id_application_action", "dbo.application_actions");
            // Indexes go next, before the columns they cover; dropping id_language_doc from
            // confirmation_documents while its index still existed would fail.
            DropIndex("dbo.translations", new[] { "id_language" });
            DropIndex("dbo.translations", new[] { "id_lng_key" });
            DropIndex("dbo.staff_actions", new[] { "id_staff_menu_item" });
            DropIndex("dbo.staff_actions", new[] { "id_staff_member" });
            DropIndex("dbo.key_moves", new[] { "id_language_doc" });
            DropIndex("dbo.confirmation_documents", new[] { "id_language_doc" });
            DropIndex("dbo.application_actions_templates", new[] { "id_staff_menu_template" });
            DropIndex("dbo.application_actions_templates", new[] { "id_application_action" });
            DropIndex("dbo.application_actions_staff", new[] { "id_staff_member" });
            DropIndex("dbo.application_actions_staff", new[] { "id_application_action" });
            // Columns come off in the reverse of the order Up added them, and any values held in
            // the flag columns of staff_menu and keys are lost with them.
            DropColumn("dbo.staff_menu", "out");
            DropColumn("dbo.staff_menu", "to_front_desk");
            DropColumn("dbo.staff_menu", "in");
            DropColumn("dbo.keys", "issued_to_client");
            DropColumn("dbo.confirmation_documents", "id_language_doc");
            DropColumn("dbo.confirmation_documents", "id_key_move");
            // Tables drop last, in the reverse of their creation order, so application_actions
            // goes after the two tables that reference it; with every foreign key already gone the
            // order no longer blocks anything, and all rows in these twelve tables are discarded.
            DropTable("dbo.translations");
            DropTable("dbo.staff_actions");
            DropTable("dbo.legacy_moves2");
            DropTable("dbo.key_moves");
            DropTable("dbo.document_types");
            DropTable("dbo.documents");
            DropTable("dbo.applications");
            DropTable("dbo.move_types");
            DropTable("dbo.confirmation_documents");
            DropTable("dbo.application_actions_templates");
            DropTable("dbo.application_actions_staff");
            DropTable("dbo.application_actions");
        }
    }
}
