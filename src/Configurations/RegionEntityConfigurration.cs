/*
 * Maps regions to a single prefixed table keyed by Id, with a required RegionName. Country, State
 * and City are owned single values, so their properties become extra columns of the Regions table
 * rather than separate tables.
 */
using Melteria.Masterdata.Region;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace Melteria.Masterdata.Configurations
{
    internal class RegionEntityConfigurration : IEntityTypeConfiguration<RegionEntity>
    {
        public void Configure(EntityTypeBuilder<RegionEntity> builder)
        {
            builder.ToTable(MasterdataDbProperties.DbTablePrefix + "Regions", MasterdataDbProperties.DbSchema);
            builder.HasKey(r => r.Id);
            builder.Property(r => r.RegionName).IsRequired();


            builder.OwnsOne(r => r.Country); //is value Object ==> its a Childs ==> no foreign key 
            builder.OwnsOne(r => r.State);
            builder.OwnsOne(r => r.City);
            builder.ConfigureByConvention();
        }
    }
}
