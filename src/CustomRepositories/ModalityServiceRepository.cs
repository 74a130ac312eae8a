/*
 * Keeps modality-service link records in step with their modality and service, and writes lists of
 * them in bulk. The delete and rename methods run as single set-based statements in the database,
 * built from an untracked queryable, so they bypass the change tracker and SaveChanges. Renames
 * reach every link whose embedded modality or service has the given id. The bulk methods hand the
 * list to EFCore.BulkExtensions on the repository's current DbContext instead of adding entities
 * one by one.
 */
using Melteria.Masterdata.EntityFrameworkCore;
using Melteria.Masterdata.ModalityService;
using EFCore.BulkExtensions;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;
using Melteria.Masterdata.Args.ModalityService;

namespace Melteria.Masterdata.CustomRepositories
{
    public class ModalityServiceRepository : EfCoreRepository<MasterdataDbContext, ModalityServiceEntity, Guid>, IModalityServiceRepository
    {
        public ModalityServiceRepository(IDbContextProvider<MasterdataDbContext> dbContextProvider) : base(dbContextProvider)
        {
        }

        #region private
        private async Task<IQueryable<ModalityServiceEntity>> GetEntitiesQueryableAsNoTrackingAsync()
        {
            var dbset = await GetDbSetAsync();
            return dbset.AsNoTracking();
        }
        #endregion

        public async Task DeleteModalityServiceAsync(Guid modalityId)
        {
            var query = await GetEntitiesQueryableAsNoTrackingAsync();
            // Matches by the embedded modality's id, so every service linked to that modality is
            // removed.
            var services = query.Where(s => s.Modality.Id == modalityId);
            // Any runs its own existence query first; with no matches the delete statement is
            // never sent.
            if (services.Any())
                await services.ExecuteDeleteAsync();
        }

        public async Task UpdateModalityValueObjectAsync(ModalityServiceModalityValueObjectArgs modality)
        {
            var query = await GetEntitiesQueryableAsNoTrackingAsync();
            var modalityValueObject = query
                .Select(s => s.Modality);

            // Only Name is overwritten; the new value is a captured parameter, identical for every
            // matched row.
            await modalityValueObject.Where(m => m.Id == modality.Id).ExecuteUpdateAsync(s => s
                      .SetProperty(m => m.Name, m => modality.Name));
        }

        public async Task UpdateServiceValueObjectAsync(ModalityServiceValueObjectArgs service)
        {
            var query = await GetEntitiesQueryableAsNoTrackingAsync();

            var serviceValueObject = query
                .Select(s => s.Service);
            await serviceValueObject.Where(s => s.Id == service.Id)
                      .ExecuteUpdateAsync(s => s
                      .SetProperty(x => x.Name, x => service.Name));
        }

        public async Task BulkInsertOrUpdateAsync(List<ModalityServiceEntity> entities)
        {
            var dbContext = await GetDbContextAsync();
            // Upsert: rows whose key already exists are updated and the rest are inserted, in one
            // bulk operation.
            await dbContext.BulkInsertOrUpdateAsync(entities);
        }

        public async Task BulkInsertAsync(List<ModalityServiceEntity> entities)
        {
            var dbContext = await GetDbContextAsync();
            await dbContext.BulkInsertAsync(entities);
        }

        public async Task BulkUpdateAsync(List<ModalityServiceEntity> entities)
        {
            var dbContext = await GetDbContextAsync();
            await dbContext.BulkUpdateAsync(entities);
        }

        public async Task BulkDeleteAsync(List<ModalityServiceEntity> entities)
        {
            var dbContext = await GetDbContextAsync();
            await dbContext.BulkDeleteAsync(entities);
        }
    }
}
