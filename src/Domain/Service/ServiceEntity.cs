/*
 * Service record with Code, HISCode and Name strings, a service type and an exam gender from the
 * shared enums, and an integer default reporting time. It has optional classification and service
 * group references and lists of body parts and additional required services, both of which start
 * empty.
 */
using Melteria.Masterdata.Enums;
using Volo.Abp.Domain.Entities;

namespace Melteria.Masterdata.Service;

public class ServiceEntity : Entity<Guid>
{
    public string Code { get; set; } = null!;

    public string HISCode { get; set; } = null!;

    public string Name { get; set; } = null!;

    public ServiceTypeEnum ServiceType { get; set; }

    public GenderEnum ExamGender { get; set; }

    public int DefaultReportingTime { get; set; }

    public ServiceClassificationValueObject? Classification { get; set; }

    public ServiceServiceGroupValueObject? ServiceGroup { get; set; }

    public List<ServiceBodyPartValueObject> BodyParts { get; set; } = [];

    public List<AdditionalRequiredServicesValueObject> AdditionalRequiredServices { get; set; } = [];
}
