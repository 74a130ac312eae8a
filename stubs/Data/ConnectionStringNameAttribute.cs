// Stand-in for Volo.Abp.Data (not served here): names the configuration's connection string a context uses.
namespace Volo.Abp.Data;

[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
public class ConnectionStringNameAttribute(string name) : Attribute
{
    public string Name { get; } = name;
}
