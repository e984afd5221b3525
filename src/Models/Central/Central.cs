/*
 * Declares entity classes and an Entity Framework 6 DbContext for a central database of users,
 * businesses and the many-to-many BUSINESS_USER link between them. The context reads its
 * connection and model from the configuration entry named CentralEntities and disables lazy
 * loading, so related rows are only present when a query asks for them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;

namespace EvviLin.Models.Central
{

    public class USER
    {
        /// <summary>
        /// The link collection is created up front so code can add BUSINESS_USER items before
        /// anything is loaded.
        /// </summary>
        public USER()
        {
            this.BUSINESS_USER = new HashSet<BUSINESS_USER>();
        }

        public int USERID { get; set; }
        public string USERNAME { get; set; }
        public string FIRSTNAME { get; set; }
        public string LASTNAME { get; set; }
        public string ACTIVE { get; set; }
        /// <summary>
        /// Nullable, so a user may have no default business stored.
        /// </summary>
        public Nullable<int> DEFAULTBUSINESS { get; set; }
        public string EMAIL { get; set; }
        public string KEYWORD { get; set; }

        public virtual ICollection<BUSINESS_USER> BUSINESS_USER { get; set; }
    }

    /// <summary>
    /// Each row joins one USER to one BUSINESS by USERID and BUSINESSID; the two navigation
    /// properties point at those rows.
    /// </summary>
    public class BUSINESS_USER
    {
        public int BUSINESSUSERID { get; set; }
        public int BUSINESSID { get; set; }
        public int USERID { get; set; }

        public virtual USER USER { get; set; }
        public virtual BUSINESS BUSINESS { get; set; }
    }

    public class BUSINESS
    {
        public BUSINESS()
        {
            this.BUSINESS_USER = new HashSet<BUSINESS_USER>();
        }

        public int BUSINESSID { get; set; }
        public string DESCRIPTION { get; set; }
        public string CONNECTIONSTRING { get; set; }

        public virtual ICollection<BUSINESS_USER> BUSINESS_USER { get; set; }
    }

    /// <summary>
    /// Not exposed as a DbSet on CentralEntities, so it is not queried through that context's
    /// properties.
    /// </summary>
    public class DefaultBusiness
    {
        public int UserId { get; set; }
        public int BusinessId { get; set; }

    }

    public class CentralEntities : DbContext
    {
        /// <summary>
        /// With lazy loading off, reading USER.BUSINESS_USER does not fetch rows, so query with
        /// Include or load explicitly.
        /// </summary>
        public CentralEntities()
            : base("name=CentralEntities")
        {
            this.Configuration.LazyLoadingEnabled = false;
        }

        /// <summary>
        /// Throws if the context is built Code First; the model must come from the database-first
        /// mapping in the connection string.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }

        public DbSet<USER> USERs { get; set; }
        public DbSet<BUSINESS_USER> BUSINESS_USERs { get; set; }
        public DbSet<BUSINESS> BUSINESSes { get; set; }
    }

}
