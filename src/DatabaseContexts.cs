namespace welvaro
{
    using System;
    using System.Configuration;
    using Microsoft.EntityFrameworkCore;
    
    /// <summary>
    /// Source database. Its connection string is read by name from App.config.
    /// </summary>
    public partial class DatabaseEntities : DbContext
    {
        public virtual DbSet<view_horarios> view_horarios { get; set; }
    
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            optionsBuilder.UseNpgsql(ConfigurationManager.ConnectionStrings["DatabaseEntities"].ConnectionString);
        }
    
        /// <summary>
        /// The code's dates have Kind Unspecified, so they are stored as timestamp without time zone.
        /// </summary>
        protected override void ConfigureConventions(ModelConfigurationBuilder configurationBuilder)
        {
            configurationBuilder.Properties<DateTime>().HaveColumnType("timestamp");
        }
    
        /// <summary>
        /// The view has one row per person and date and no key.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<view_horarios>().HasNoKey().ToView("view_horarios");
        }
    }
}

namespace welvaro
{
    using System;
    using System.Configuration;
    using Microsoft.EntityFrameworkCore;
    
    /// <summary>
    /// Lince database. Its connection string is read by name from App.config.
    /// </summary>
    public partial class linceEntities : DbContext
    {
        public virtual DbSet<tblpersonal> tblpersonal { get; set; }
        public virtual DbSet<tblhorarios> tblhorarios { get; set; }
        public virtual DbSet<tblitemhorario> tblitemhorario { get; set; }
        public virtual DbSet<tblcalendario> tblcalendario { get; set; }
    
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            optionsBuilder.UseNpgsql(ConfigurationManager.ConnectionStrings["linceEntities"].ConnectionString);
        }
    
        protected override void ConfigureConventions(ModelConfigurationBuilder configurationBuilder)
        {
            configurationBuilder.Properties<DateTime>().HaveColumnType("timestamp");
        }
    
        /// <summary>
        /// Relationships on the code columns that the entities carry.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<tblitemhorario>().HasOne(x => x.tblhorarios).WithMany(x => x.tblitemhorario).HasForeignKey(x => x.hocodigo);
            modelBuilder.Entity<tblcalendario>().HasOne(x => x.tblhorarios).WithMany(x => x.tblcalendario).HasForeignKey(x => x.hocodigo);
            modelBuilder.Entity<tblcalendario>().HasOne(x => x.tblpersonal).WithMany(x => x.tblcalendario).HasForeignKey(x => x.mpcodigo);
            modelBuilder.Entity<tblcalendariodiario>().HasOne(x => x.tblcalendario).WithMany(x => x.tblcalendariodiario).HasForeignKey(x => x.cacodigo);
            modelBuilder.Entity<tblcalendariodiario>().HasOne(x => x.tblpersonal).WithMany(x => x.tblcalendariodiario).HasForeignKey(x => x.mpcodigo);
            modelBuilder.Entity<tblcalendariodiario>().HasOne(x => x.tblhorarios).WithMany(x => x.tblcalendariodiario).HasForeignKey(x => x.hocodigo);
        }
    }
}
