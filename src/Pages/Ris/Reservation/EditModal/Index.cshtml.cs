/*
 * Reuses the shared reservation edit modal page unchanged, admitting only users granted the
 * reservation editor permission.
 */
using Melteria.Shared.Web.Pages.Ris.Reservation.EditModal;
using Microsoft.AspNetCore.Authorization;
using Melteria.Ris.Permissions;
using Volo.Abp.AspNetCore.Mvc.UI.Bundling;

namespace Melteria.Ris.Web.Pages.Ris.Reservation.EditModal;

[Authorize(RisPermissions.ReservationEditor)]
public class IndexModel : ReservationEditModalModel
{
}
