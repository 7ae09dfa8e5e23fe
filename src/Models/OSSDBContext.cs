/*
 * Defines the Entity Framework context for the connection string named OSSDBConnectionString, with
 * one DbSet for each entity the application reads or writes. OnModelCreating sends inserts and
 * updates for fifteen entity types through named stored procedures instead of generated SQL. The
 * other sets, such as Country, Ward and ExchangeRate, use generated statements. The constructor
 * turns off proxy creation, so loaded entities are plain instances. EF builds the model once for
 * each context type and caches it, and every instance shares those mappings.
 */
using System.Data.Entity;
using LANVIRIA.Repositories;

namespace LANVIRIA.Models
{
    public class OSSDBContext : DbContext
    {
        /// <summary>
        /// The "name=" form makes EF look the string up only among the config file's connection
        /// strings. If the entry is missing, EF throws instead of using the text as a database
        /// name.
        /// </summary>
        public OSSDBContext()
            : base("name=OSSDBConnectionString")
        {
            // With proxies off, navigation properties are never lazy-loaded and stay null unless
            // they are loaded with Include or explicitly. EF finds changes by snapshot comparison
            // at SaveChanges.
            this.Configuration.ProxyCreationEnabled = false;   

        }

        /// <summary>
        /// Runs only when the model is first built for this context type, not for each new
        /// OSSDBContext.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // MapToStoredProcedures moves insert, update and delete for the entity to stored
            // procedures. Only insert and update are named here, so delete takes EF's convention
            // name, such as Sector_Delete. Each procedure must exist in the database with
            // parameters that match the entity's properties, or SaveChanges fails.
            modelBuilder.Entity<Sector>()
            .MapToStoredProcedures(s =>
                                      s.Insert(i => i.HasName("Add_Sector"))
                                       
                                       .Update(d => d.HasName("Update_Sector")));

            modelBuilder.Entity<District>()
             .MapToStoredProcedures(s =>
                                       s.Insert(i => i.HasName("Add_District"))
                                        
                                        .Update(d => d.HasName("Update_District")));
            modelBuilder.Entity<ProjectProfile>()
             .MapToStoredProcedures(s =>
                                       s.Insert(i => i.HasName("Add_ProjectProfile"))
                                        
                                        .Update(d => d.HasName("Update_ProjectProfile")));

            modelBuilder.Entity<StepsManagement>()
           .MapToStoredProcedures(s =>
                                     s.Insert(i => i.HasName("Add_StepsManagement"))
                                      
                                      .Update(d => d.HasName("Update_StepsManagement")));
            modelBuilder.Entity<Region>()
       .MapToStoredProcedures(s =>
                                 s.Insert(i => i.HasName("Add_Region"))
                                  
                                  .Update(d => d.HasName("Update_Region")));
            modelBuilder.Entity<CompanyProfileExternal>()
      .MapToStoredProcedures(s =>
                                s.Insert(i => i.HasName("Add_CompanyProfileExternal"))
                                 
                                 .Update(d => d.HasName("Update_CompanyProfileExternal")));

            modelBuilder.Entity<InvestorProfileExternal>()
     .MapToStoredProcedures(s =>
                               s.Insert(i => i.HasName("Add_InvestorProfileExternal"))
                                
                                .Update(d => d.HasName("Update_InvestorProfilexternal")));

            // Procedure names need not follow the entity name: CompanyShareholderExternal maps to
            // Add_CompanyShareholder and Update_CompanyShareholder.
            modelBuilder.Entity<CompanyShareholderExternal>()
     .MapToStoredProcedures(s =>
                               s.Insert(i => i.HasName("Add_CompanyShareholder"))
                                
                                .Update(d => d.HasName("Update_CompanyShareholder")));


            modelBuilder.Entity<ProjectProfileExternal>()
    .MapToStoredProcedures(s =>
                              s.Insert(i => i.HasName("Add_ProjectProfileExternal"))
                               
                               .Update(d => d.HasName("Update_ProjectProfileExternal")));

            modelBuilder.Entity<ApplicationManager>()
.MapToStoredProcedures(s =>
                          s.Insert(i => i.HasName("Add_Application"))
                           
                           .Update(d => d.HasName("Update_Application")));
            // FinancingProfileExternal maps to the shorter Add_FinancialExternal and
            // Update_FinancialExternal names.
            modelBuilder.Entity<FinancingProfileExternal>()
    .MapToStoredProcedures(s =>
                              s.Insert(i => i.HasName("Add_FinancialExternal"))
                               
                               .Update(d => d.HasName("Update_FinancialExternal")));

            modelBuilder.Entity<Attachments>()
    .MapToStoredProcedures(s =>
                              s.Insert(i => i.HasName("Add_Attachments"))
                               
                               .Update(d => d.HasName("Update_Attachments")));


            modelBuilder.Entity<CompanyAmmendmentExternal>()
   .MapToStoredProcedures(s =>
                             s.Insert(i => i.HasName("Add_CompanyAmmendmentExternal"))
                              
                              .Update(d => d.HasName("Update_CompanyAmmendmentExternal")));


            modelBuilder.Entity<DefferementHistory>()
   .MapToStoredProcedures(s =>
                             s.Insert(i => i.HasName("Add_DefferementHistory"))
                              
                              .Update(d => d.HasName("Update_DefferementHistory")));


            // CompanyAmmendment is mapped apart from CompanyAmmendmentExternal, to its own Add_
            // and Update_ procedures.
            modelBuilder.Entity<CompanyAmmendment>()
  .MapToStoredProcedures(s =>
                            s.Insert(i => i.HasName("Add_CompanyAmmendment"))
                             
                             .Update(d => d.HasName("Update_CompanyAmmendment")));



        }

        /// <summary>
        /// In this code-first model, table names come from the entity types, not from these
        /// property names. Renaming a property such as InvestorExternl affects only the code that
        /// uses it.
        /// </summary>
        public virtual DbSet<Sector> Sectors { get; set; }
        public virtual DbSet<CompanyAmmendment> CompanyAmmendments { get; set; }
        public virtual DbSet<ApplicationManager> ApplicationManagers { get; set; }
        public virtual DbSet<Attachments> AttachmentsList { get; set; }
        public virtual DbSet<CompanyProfileExternal> CompanyProfileExternal { get; set; }
        public virtual DbSet<InvestorProfileExternal> InvestorExternl { get; set; }
        public virtual DbSet<ProjectProfile> ProjectProfiles { get; set; }
        public virtual DbSet<CompanyShareholderExternal> CompanyShareholder { get; set; }
        public virtual DbSet<ProjectProfileExternal> ProjectProfilesExternal { get; set; }
        public virtual DbSet<FinancingProfileExternal> FinancingProfilesExternals { get; set; }
        public virtual DbSet<Region> Regions { get; set; }
        public virtual DbSet<District> Districts { get; set; }
        /// <summary>
        /// Country, Ward, SubSector and the sets from CountryInvestment onward have no
        /// stored-procedure mapping, so EF writes them with its own generated INSERT, UPDATE and
        /// DELETE statements.
        /// </summary>
        public virtual DbSet<Country> Countries { get; set; }
        public virtual DbSet<Ward> Wards { get; set; }

        public virtual DbSet<DefferementHistory> DefferementHistorys { get; set; }





        public virtual DbSet<SubSector> SubSectors { get; set; }
        public virtual DbSet<StepsManagement> StepsManagements { get; set; }
        public virtual DbSet<CompanyAmmendmentExternal> CompanyAmmendmentsExternal { get; set; }

        


        public virtual DbSet<CountryInvestment> CountryInvestments { get; set; }
        public virtual DbSet<COIPrice> COIPrices { get; set; }
        public virtual DbSet<ExchangeRate> ExchangeRates { get; set; }
        public virtual DbSet<ServiceFee> ServiceFees { get; set; }

    }

   
}
