/*
 * Permission names, each GroupName plus a dotted suffix, so OverrideServicePrice reads
 * Ris.Reservation.OverrideServicePrice.
 */
namespace Melteria.Ris.Permissions;

public static class RisPermissions
{
    public const string GroupName = "Ris";

    public const string ReservationEditor = GroupName + ".Reservation.Editor";

    public const string OverrideServicePrice = GroupName + ".Reservation.OverrideServicePrice";

    public const string OverridePatientPercentage = GroupName + ".Reservation.OverridePatientPercentage";
}
