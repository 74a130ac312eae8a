/*
 * Process-wide settings for the table prefix and an optional schema, null by default.
 */
namespace Melteria.Masterdata;

public static class MasterdataDbProperties
{
    public static string DbTablePrefix { get; set; } = "Masterdata";

    public static string? DbSchema { get; set; } = null;
}
