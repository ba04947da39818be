/*
 * Entity Framework context exposing one DbSet for each of the 23 DATAMODEL entity classes over the
 * database named in the config connection string. The CUSTOM_MODEL classes have no set here, so
 * they are not queried or saved through it. The entities' virtual navigation properties let Entity
 * Framework build proxies for lazy loading while this context is alive.
 */
namespace DATAMODEL
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public partial class db_dalviDorEntities : DbContext
    {
        /// <summary>
        /// Takes the connection string named db_dalviDorEntities from the application config, so
        /// every project that uses this context needs that entry.
        /// </summary>
        public db_dalviDorEntities()
            : base("name=db_dalviDorEntities")
        {
        }
    
        /// <summary>
        /// Entity Framework calls this only when it builds a model from code; a connection string
        /// carrying EDMX metadata skips it, so reaching the throw means the config entry lacks that
        /// metadata.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }
    
        /// <summary>
        /// DbContext assigns every public DbSet property that has a setter during construction, so
        /// these are non-null on a new context; set names such as GOODS, ROUTES and VEHICLEs differ
        /// from their entity class names, and queries use the set name.
        /// </summary>
        public virtual DbSet<BANK_RECORDS> BANK_RECORDS { get; set; }
        public virtual DbSet<BANKS_NAME> BANKS_NAME { get; set; }
        public virtual DbSet<GOOD_TYPE> GOOD_TYPE { get; set; }
        public virtual DbSet<GOOD_UNIT> GOOD_UNIT { get; set; }
        public virtual DbSet<GOOD> GOODS { get; set; }
        public virtual DbSet<PYMENT> PYMENTs { get; set; }
        public virtual DbSet<ROUTE_ENTREES> ROUTE_ENTREES { get; set; }
        public virtual DbSet<ROUTE> ROUTES { get; set; }
        public virtual DbSet<ST_ISSUE_STOCK> ST_ISSUE_STOCK { get; set; }
        public virtual DbSet<ST_MAIN_STOCK> ST_MAIN_STOCK { get; set; }
        public virtual DbSet<STATIONARY_TYPES> STATIONARY_TYPES { get; set; }
        public virtual DbSet<VEHICLE> VEHICLEs { get; set; }
        public virtual DbSet<VENDOR_BRANCH> VENDOR_BRANCH { get; set; }
        public virtual DbSet<BP_MAIN_STOCK> BP_MAIN_STOCK { get; set; }
        public virtual DbSet<DRIVER> DRIVERs { get; set; }
        public virtual DbSet<CANCEL_SLIP> CANCEL_SLIP { get; set; }
        public virtual DbSet<VENDOR_ROUTE_ENTRY> VENDOR_ROUTE_ENTRY { get; set; }
        public virtual DbSet<VENDOR> VENDORs { get; set; }
        public virtual DbSet<CASH_HEAD> CASH_HEAD { get; set; }
        public virtual DbSet<HEAD_NAME> HEAD_NAME { get; set; }
        public virtual DbSet<OLD_CONTRACT> OLD_CONTRACT { get; set; }
        public virtual DbSet<USER> USERs { get; set; }
        public virtual DbSet<BANK_TO_BANK_TRANSCT> BANK_TO_BANK_TRANSCT { get; set; }
    }
}
