/*
 * Extends ABP's generic EF Core repository for ServiceEntity with set-based deletes and bulk
 * writes. Each delete method builds an untracked query and checks it with Any. It calls
 * ExecuteDeleteAsync only when rows match, so a match costs two database round trips and no match
 * costs one. The bulk methods pass lists straight to EFCore.BulkExtensions on the context the
 * repository gets from ABP's provider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EFCore.BulkExtensions;
using Melteria.Masterdata.EntityFrameworkCore;
using Melteria.Masterdata.Service;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;

namespace Melteria.Masterdata.CustomRepositories
{
    public class ServiceRepository : EfCoreRepository<MasterdataDbContext, ServiceEntity, Guid>, IServiceRepository
    {
        public ServiceRepository(IDbContextProvider<MasterdataDbContext> dbContextProvider) : base(dbContextProvider) { }

        /// <summary>
        /// Starts queries with AsNoTracking, so nothing read through it is attached to the shared
        /// context.
        /// </summary>
        private async Task<IQueryable<ServiceEntity>> GetEntitiesQueryableAsNoTrackingAsync()
        {
            var dbSet = await GetDbSetAsync();
            return dbSet.AsNoTracking();
        }

        /// <summary>
        /// Removes the body part with the given id from every service that lists it.
        /// </summary>
        public async Task DeleteServiceBodyPartAsync(Guid id)
        {
            IQueryable<ServiceEntity> query = await GetEntitiesQueryableAsNoTrackingAsync();
            IQueryable<ServiceBodyPartValueObject> bodyParts = query.SelectMany(x => x.BodyParts).Where(x => x.BodyPartId == id);

            // Any runs its own existence query, and when nothing matches no DELETE is sent.
            if (bodyParts.Any())
            {
                // The DELETE runs immediately in the database, outside SaveChanges, so entities
                // the context already tracks are not updated to reflect it.
                await bodyParts.ExecuteDeleteAsync();
            }
        }

        /// <summary>
        /// Deletes the services whose classification has the given ClassificationId; the
        /// classification is stored in the service's own row, so this is a single statement on
        /// those rows, without loading entities.
        /// </summary>
        public async Task DeleteServiceClassificationAsync(Guid id)
        {
            IQueryable<ServiceEntity> query = await GetEntitiesQueryableAsNoTrackingAsync();
            IQueryable<ServiceEntity> services = query.Where(x => x.Classification!.ClassificationId == id);

            if (services.Any())
            {
                await services.ExecuteDeleteAsync();
            }
        }

        public async Task BulkInsertAsync(List<ServiceEntity> entities)
        {
            // The bulk operations run on the context ABP supplies for the current unit of work and
            // bypass its change tracker.
            var context = await GetDbContextAsync();
            await context.BulkInsertAsync(entities);
        }

        public async Task BulkUpdateAsync(List<ServiceEntity> entities)
        {
            var context = await GetDbContextAsync();
            await context.BulkUpdateAsync(entities);
        }

        public async Task BulkDeleteAsync(List<ServiceEntity> entities)
        {
            var context = await GetDbContextAsync();
            await context.BulkDeleteAsync(entities);
        }
    }
}
