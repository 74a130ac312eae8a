/*
 * Maps BodyPartEntity to the prefixed BodyParts table in the module schema, keyed by Id, with Code
 * and Name both required.
 */
using Melteria.Masterdata.BodyPart;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace Melteria.Masterdata.Configurations
{
    internal class BodyPartEntityConfiguration : IEntityTypeConfiguration<BodyPartEntity>
    {
        public void Configure(EntityTypeBuilder<BodyPartEntity> builder)
        {
            builder.ToTable(MasterdataDbProperties.DbTablePrefix + "BodyParts", MasterdataDbProperties.DbSchema);
            builder.HasKey(b => b.Id);
            builder.Property(b => b.Code).IsRequired();
            builder.Property(b => b.Name).IsRequired();

            // Adds ABP's conventional mapping for any properties the entity inherits from ABP base
            // classes.
            builder.ConfigureByConvention();
        }
    }
}
