/*
 * Opens an Entity Framework Core context on the accounts database, choosing SQL Server or SQLite
 * from the connection string and one of two table layouts from the project name. Both values are
 * stored before EnsureCreated, since that call runs OnConfiguring and OnModelCreating, which read
 * them.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;

namespace libSelvenix
{
    internal class clsADConexionCuentas : DbContext
    {
        #region constructor
        private string cadenaConexion { get; }
        internal string nombreProyecto { get; }
        public clsADConexionCuentas(String cadenaConexion, string nombreProyecto)
        {
            this.cadenaConexion = cadenaConexion;
            this.nombreProyecto = nombreProyecto;
            // Creates the database and its tables only when they are missing; an existing schema
            // is left as it is.
            Database.EnsureCreated();
        }
        #endregion

        #region métodos de configuración
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // The test is case-sensitive: "Data Source=(localdb)\x" goes to SQL Server, and "Data
            // Source=cuentas.db" goes to SQLite.
            if (cadenaConexion.Contains("localdb") || cadenaConexion.Contains("Initial Catalog"))
                optionsBuilder.UseSqlServer(cadenaConexion);
            else
                optionsBuilder.UseSqlite(cadenaConexion);
            // EF Core caches one model per context type, and clsLlaveModelo supplies the key that
            // decides when a cached model is reused.
            optionsBuilder.ReplaceService<IModelCacheKeyFactory, clsLlaveModelo>();
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Only an exact match counts; any other name, null included, gets the MandarinaPos
            // tables.
            if (nombreProyecto == "producciong17")
                crearTablasProduccionG17(modelBuilder);
            else
                crearTablasMandarinaPos(modelBuilder);
        }
        #endregion

        #region métodos de creación de tablas
        protected void crearTablasMandarinaPos(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<efEmpresas>().ToTable("empresas");
            modelBuilder.Entity<efUsuarios>().ToTable("usuarios");
            modelBuilder.Entity<efLicencias>().ToTable("licencias");
            modelBuilder.Entity<efConfiguraciones>().ToTable("configuraciones");
            modelBuilder.Entity<efCatalogosSat>().ToTable("catalogossat");
            modelBuilder.Entity<efCatalogosCartaPorte>().ToTable("catalogoscartaporte");
            modelBuilder.Entity<efDistribuidores>().ToTable("distribuidores");
        }
        protected void crearTablasProduccionG17(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<G17.efG17Empresas>().ToTable("empresas");
            modelBuilder.Entity<G17.efG17Usuarios>().ToTable("usuarios");
            modelBuilder.Entity<G17.efG17Configuraciones>().ToTable("configuraciones");
        }
        #endregion
    }
}
