/*
 * Builds deferred Entity Framework queries that return only the audit fields of one repository
 * object: who created or modified it and when, plus synchronization and source data for some
 * types. Each public method picks a DbSet from the object type, filters it by that entity's id,
 * and projects into a new entity instance. The result is exposed through a narrow interface.
 * Nothing is read from the database until the caller enumerates the returned query. Object types a
 * method does not handle raise NotSupportedException instead of returning an empty query.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Metadata.Interfaces;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Shared.Enums;
using MediatR;
using System;
using System.Data;
using System.Linq;

namespace Brivitro.Repository.Services.SqlServer.Features.Metadata.Services
{
    using Areas = Brivitro.Repository.EntityFrameworkModel.Models.Areas;
    using Databases = Brivitro.Repository.EntityFrameworkModel.Models.Databases;
    using Domains = Brivitro.Repository.EntityFrameworkModel.Models.Domains;
    public class MetadataService : BaseService, IMetadataQueryService
    {
        /// <summary>
        /// The context is handed to BaseService, and every query below goes through the inherited
        /// RepositoryContext.
        /// </summary>
        public MetadataService(RepositoryDbContext repositoryContext) : base(repositoryContext)
        {
            
        }

        /// <summary>
        /// Handles whole families of types, not single values: the type is tested as table-like,
        /// then procedure-like, then report-like. The first family that matches decides the DbSet.
        /// This is the only method whose projection also carries DBMS dates, synchronization user
        /// and date, and Source.
        /// </summary>
        public IQueryable<IDatabaseObjectMetadata> GetDatabaseObjectMetadata(int id, SharedObjectTypeEnum.ObjectType objectType)
        {
            if (SharedObjectTypeEnum.IsTableLikeObject(objectType))
            {
                // The projected Tables instance holds only the listed fields, and its other
                // properties keep their defaults. The query yields an empty sequence when no table
                // has this id.
                return RepositoryContext.Tables.Where(x => x.TableId == id).Select(x => new Tables
                {
                    ModifiedBy = x.ModifiedBy,
                    CreatedBy = x.CreatedBy,
                    LastModificationDate = x.LastModificationDate,
                    CreationDate = x.CreationDate,
                    DbmsCreationDate = x.DbmsCreationDate,
                    SynchronizedBy = x.SynchronizedBy,
                    DbmsLastModificationDate = x.DbmsLastModificationDate,
                    SynchronizationDate = x.SynchronizationDate,
                    Source = x.Source
                });
            }
            if (SharedObjectTypeEnum.IsProcedureLikeObject(objectType))
            {
                return RepositoryContext.Procedures.Where(x => x.ProcedureId == id).Select(x => new Procedures
                {
                    ModifiedBy = x.ModifiedBy,
                    CreatedBy = x.CreatedBy,
                    LastModificationDate = x.LastModificationDate,
                    CreationDate = x.CreationDate,
                    DbmsCreationDate = x.DbmsCreationDate,
                    SynchronizedBy = x.SynchronizedBy,
                    DbmsLastModificationDate = x.DbmsLastModificationDate,
                    SynchronizationDate = x.SynchronizationDate,
                    Source = x.Source
                });
            }
            if (SharedObjectTypeEnum.IsReportLikeObject(objectType))
            {
                return RepositoryContext.Reports.Where(x => x.ReportId == id).Select(x => new Reports
                {
                    ModifiedBy = x.ModifiedBy,
                    CreatedBy = x.CreatedBy,
                    LastModificationDate = x.LastModificationDate,
                    CreationDate = x.CreationDate,
                    DbmsCreationDate = x.DbmsCreationDate,
                    SynchronizedBy = x.SynchronizedBy,
                    DbmsLastModificationDate = x.DbmsLastModificationDate,
                    SynchronizationDate = x.SynchronizationDate,
                    Source = x.Source
                });
            }
            // Reached only when the type belongs to none of the three families, so unsupported
            // types fail fast rather than yielding an empty query.
            throw new NotSupportedException($"Provided object type {objectType} does not support metadata.");
        }

        /// <summary>
        /// Supports exactly Column and Trigger, projecting the four audit fields plus Source,
        /// without the DBMS or synchronization fields. A null type, or any other value, skips the
        /// switch and reaches the throw.
        /// </summary>
        public IQueryable<IMetadataWithSource> GetMetadataWithSource(int id, SharedObjectTypeEnum.ObjectType? objectType)
        {
            if (objectType.HasValue)
            {
                // The nullable value is compared against constant cases. Unmatched values leave
                // the switch without returning, so control falls to the exception below.
                switch (objectType)
                {
                    case SharedObjectTypeEnum.ObjectType.Column:
                        return RepositoryContext.Columns.Where(x => x.ColumnId == id).Select(x => new Columns
                        {
                            ModifiedBy = x.ModifiedBy,
                            CreatedBy = x.CreatedBy,
                            LastModificationDate = x.LastModificationDate,
                            CreationDate = x.CreationDate,
                            Source = x.Source
                        });
                    case SharedObjectTypeEnum.ObjectType.Trigger:
                        return RepositoryContext.Triggers.Where(x => x.TriggerId == id).Select(x => new Triggers
                        {
                            ModifiedBy = x.ModifiedBy,
                            CreatedBy = x.CreatedBy,
                            LastModificationDate = x.LastModificationDate,
                            CreationDate = x.CreationDate,
                            Source = x.Source
                        });
                }
            }
            throw new NotSupportedException($"Provided object type {objectType} does not support metadata with source.");
        }

        /// <summary>
        /// Resolves the type in two stages: first the enum value, then the string name as a
        /// fallback. A set enum value that matches no case, such as Column, also falls through to
        /// the string checks. stringType is dereferenced whenever the enum stage does not return,
        /// so it must not be null then. For example, objectType null with stringType
        /// "LOOKUP_REPORTING" ends in the Databases query.
        /// </summary>
        public IQueryable<IMetadata> GetMetadata(int id, SharedObjectTypeEnum.ObjectType? objectType, string stringType)
        {
            if (objectType.HasValue)
            {
                switch (objectType)
                {
                    // Database, Reporting and Glossary all read from the Databases set by
                    // DatabaseId. Each of these types is stored as a database row.
                    case SharedObjectTypeEnum.ObjectType.Database:
                    case SharedObjectTypeEnum.ObjectType.Reporting:
                    case SharedObjectTypeEnum.ObjectType.Glossary:
                        return RepositoryContext.Databases.Where(x => x.DatabaseId == id).Select(x => new Databases
                        {
                            ModifiedBy = x.ModifiedBy,
                            CreatedBy = x.CreatedBy,
                            LastModificationDate = x.LastModificationDate,
                            CreationDate = x.CreationDate
                        });
                    case SharedObjectTypeEnum.ObjectType.Domain:
                        return RepositoryContext.Domains.Where(x => x.DomainId == id).Select(x => new Domains()
                        {
                            ModifiedBy = x.ModifiedBy,
                            CreatedBy = x.CreatedBy,
                            LastModificationDate = x.LastModificationDate,
                            CreationDate = x.CreationDate
                        });
                    case SharedObjectTypeEnum.ObjectType.Area:
                        return RepositoryContext.Areas.Where(x => x.AreaId == id).Select(x => new Areas()
                        {
                            ModifiedBy = x.ModifiedBy,
                            CreatedBy = x.CreatedBy,
                            LastModificationDate = x.LastModificationDate,
                            CreationDate = x.CreationDate
                        });
                    case SharedObjectTypeEnum.ObjectType.LookupValue:
                        return RepositoryContext.LookupsValues.Where(x => x.ValueId == id).Select(x => new LookupsValues()
                        {
                            ModifiedBy = x.ModifiedBy,
                            CreatedBy = x.CreatedBy,
                            LastModificationDate = x.LastModificationDate,
                            CreationDate = x.CreationDate
                        });
                    // Shares the helper with the "GLOSSARY_ENTRY" string path, so both routes
                    // return identical term metadata.
                    case SharedObjectTypeEnum.ObjectType.Term:
                        return GetTermMetadata(id);
                }
            }

            // string.Equals(string) is ordinal and case-sensitive, so "glossary_entry" does not
            // match and would reach the exception.
            if (stringType.Equals("GLOSSARY_ENTRY"))
            {
                return GetTermMetadata(id);
            }
            // These three names map to the same Databases projection as the enum cases Database,
            // Reporting and Glossary.
            if (stringType.Equals("REPORTING") || stringType.Equals("LOOKUP_DATABASE") || stringType.Equals("LOOKUP_REPORTING"))
            {
                return RepositoryContext.Databases.Where(x => x.DatabaseId == id).Select(x => new Databases
                {
                    ModifiedBy = x.ModifiedBy,
                    CreatedBy = x.CreatedBy,
                    LastModificationDate = x.LastModificationDate,
                    CreationDate = x.CreationDate
                });
            }
            // When objectType is null the interpolation prints nothing for it. In that case the
            // message does not show the stringType that failed to match.
            throw new NotSupportedException($"Provided object type {objectType} does not support metadata.");
        }

        /// <summary>
        /// Projects only the four basic audit fields of a glossary term. It is kept in one place so
        /// the enum and string routes cannot drift apart.
        /// </summary>
        private IQueryable<IMetadata> GetTermMetadata(int id)
        {
            return RepositoryContext.GlossaryTerms.Where(x => x.TermId == id).Select(x => new GlossaryTerms
            {
                ModifiedBy = x.ModifiedBy,
                CreatedBy = x.CreatedBy,
                LastModificationDate = x.LastModificationDate,
                CreationDate = x.CreationDate
            });
        }
    }
}
