/*
 * EF Core context whose DbSet property names double as the table names used by the raw SQL.
 */
using Microsoft.EntityFrameworkCore;

namespace DAL.Workflow.ApplicationContext
{
    public class WorkflowContext(DbContextOptions<WorkflowContext> options) : DbContext(options)
    {
        public DbSet<AdministrativeRequest> AdministrativeRequest { get; set; }
        public DbSet<AdministrativeRequestRequestFlow> AdministrativeRequestRequestFlow { get; set; }
        public DbSet<RequestKind> RequestKind { get; set; }
        public DbSet<VwDelegation> VwDelegation { get; set; }
        public DbSet<VwEmployee> VwEmployee { get; set; }

        /// <summary>
        /// Adds lazy-loading proxies on top of the passed options, test ones included; the proxies
        /// need virtual navigations.
        /// </summary>
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder) => optionsBuilder.UseLazyLoadingProxies();
    }
}
