using System.Data.Entity;
using System.Data.Entity.ModelConfiguration.Conventions;

namespace JALNOREL.Common.Models.DbModels
{
    /// <summary>
    /// The database context. With no connection string in code, EF takes the one named
    /// JALNORELContext from the host program's config, else its default connection factory.
    /// </summary>
    public class JALNORELContext : DbContext
    {
        public DbSet<Content> Masters { get; set; }
        public DbSet<Module> Modules { get; set; }
        public DbSet<Role> Roles { get; set; }
        public DbSet<RoleModule> RoleModules { get; set; }
        public DbSet<User> Users { get; set; }
        public DbSet<UserRole> UserRoles { get; set; }
        public DbSet<Templates> Templates { get; set; }
        public DbSet<TemplateArea> TemplateAreas { get; set; }
        public DbSet<TemplateDatas> TemplateDatas { get; set; }
        public DbSet<TemplateDatasValue> TemplateDatasValue { get; set; }
        public DbSet<DataSource> DataSources { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Tables are named as the classes, as the raw SQL reads them (Module, Role, [User]).
            modelBuilder.Conventions.Remove<PluralizingTableNameConvention>();
        }
    }
}
