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
        /// Queries built from this helper are untracked, so entities read through it are not saved
        /// by SaveChanges.
        /// </summary>
        private async Task<IQueryable<ServiceEntity>> GetEntitiesQueryableAsNoTrackingAsync()
        {
            var dbSet = await GetDbSetAsync();
            return dbSet.AsNoTracking();
        }

        /// <summary>
        /// The same id is used both as the service key and as the body part key, so rows match only
        /// where both equal it.
        /// </summary>
        public async Task DeleteServiceBodyPartAsync(Guid id)
        {
            IQueryable<ServiceEntity> query = await GetEntitiesQueryableAsNoTrackingAsync();
            IQueryable<ServiceBodyPartValueObject> bodyParts = query.Where(x => x.Id == id).SelectMany(x => x.BodyParts).Where(x => x.BodyPartId == id);

            if (bodyParts.Any())
            {
                await bodyParts.ExecuteDeleteAsync();
            }
        }

        /// <summary>
        /// Deletes classification rows whose ClassificationId matches the given id, as a single
        /// statement without loading entities.
        /// </summary>
        public async Task DeleteServiceClassificationAsync(Guid id)
        {
            IQueryable<ServiceEntity> query = await GetEntitiesQueryableAsNoTrackingAsync();
            IQueryable<ServiceClassificationValueObject> classification = query.Select(x => x.Classification).Where(x => x.ClassificationId == id);

            if (classification.Any())
            {
                await classification.ExecuteDeleteAsync();
            }
        }

        /// <summary>
        /// The bulk operations write directly through EFCore.BulkExtensions, so the change tracker
        /// and SaveChanges are not involved.
        /// </summary>
        public async Task BulkInsertAsync(List<ServiceEntity> entities)
        {
            var context = await GetDbContextAsync();
            await context.BulkInsertAsync(entities);
        }

        public async Task BulkUpdateAsync(List<ServiceEntity> entities)
        {
            var context = await GetDbContextAsync();
            await context.BulkUpdateAsync(entities);
        }

        /// <summary>
        /// Rows are matched by key, so each entity in the list needs its Id set.
        /// </summary>
        public async Task BulkDeleteAsync(List<ServiceEntity> entities)
        {
            var context = await GetDbContextAsync();
            await context.BulkDeleteAsync(entities);
        }
    }
}
