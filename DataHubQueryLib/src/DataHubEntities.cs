/*
 * Entity Framework 6 context over the DataHub database, built database-first: the model comes from
 * the DataHubModel mapping named in the connection string. Each DbSet exposes one mapped table or
 * view for LINQ queries. DataHubQueryInterface creates the context and sends all its queries
 * through these sets.
 */
namespace DataHubQueryLib
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.ComponentModel.DataAnnotations.Schema;

    public class DataHubEntities : DbContext
    {
        /// <summary>
        /// Takes either a full entity connection string with the metadata resource paths, as
        /// DataHubQueryInterface builds, or a "name=" reference to a configuration entry.
        /// </summary>
        public DataHubEntities(string nameOrConnectionString)
            : base(nameOrConnectionString)
        {
        }
        /// <summary>
        /// Uses the connection string stored under the DataHubEntities name in the application
        /// configuration.
        /// </summary>
        public DataHubEntities()
            : base("name=DataHubEntities")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing here stops Entity Framework from deriving a model from these classes by
            // convention, so the context only works when its connection string supplies the
            // mapping metadata.
            throw new UnintentionalCodeFirstException();
        }
    
        public virtual DbSet<RALREVAN_T_BomHeader> RALREVAN_T_BomHeader { get; set; }
        public virtual DbSet<RALREVAN_T_BomItems> RALREVAN_T_BomItems { get; set; }
        public virtual DbSet<RALREVAN_T_Manufacturer> RALREVAN_T_Manufacturer { get; set; }
        public virtual DbSet<RALREVAN_T_Material> RALREVAN_T_Material { get; set; }
        public virtual DbSet<RALREVAN_T_MaterialClassification> RALREVAN_T_MaterialClassification { get; set; }
        public virtual DbSet<RALREVAN_T_ProductionOrder> RALREVAN_T_ProductionOrder { get; set; }
        public virtual DbSet<RALREVAN_T_ProductionOrderConfiguration> RALREVAN_T_ProductionOrderConfiguration { get; set; }
        public virtual DbSet<RALREVAN_T_ProductionOrderOperation> RALREVAN_T_ProductionOrderOperation { get; set; }
        public virtual DbSet<RALREVAN_T_ProductionOrderSerials> RALREVAN_T_ProductionOrderSerials { get; set; }
        public virtual DbSet<RALREVAN_T_ProductionVersion> RALREVAN_T_ProductionVersion { get; set; }
        public virtual DbSet<RALREVAN_V_LO_MES_BUID> RALREVAN_V_LO_MES_BUID { get; set; }
        public virtual DbSet<sysdiagram> sysdiagrams { get; set; }
        public virtual DbSet<PO_Mat_Serials_View> PO_Mat_Serials_View { get; set; }
    }
}
