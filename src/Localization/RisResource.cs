namespace Melteria.Ris.Localization;

/// <summary>
/// Texts of the RIS, in Localization/Ris/en.json.
/// </summary>
public class RisResource
{
}
