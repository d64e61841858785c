/*
 * Database-first Entity Framework context for the master data table. One constructor uses the
 * MasterDataDatabase named connection string and the other takes one built elsewhere.
 * OnModelCreating throws, so the model must come from the connection string's metadata.
 */
namespace SEEConfigServiceForIIS.MasterData.Model
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public partial class MasterDataDatabase : DbContext
    {
        public MasterDataDatabase()
            : base("name=MasterDataDatabase")
        {
        }

        public MasterDataDatabase(string nameOrConnectionString)
            : base(nameOrConnectionString)
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }
    
        public virtual DbSet<MasterDataItemsForSpeechExecEnterprise> MasterDataItemsForSpeechExecEnterprise { get; set; }
    }
}
