/*
 * Shows a reservation's comment in a modal. The GET handler loads the reservation whose Id is
 * bound from the request, copies its comment, and checks the reservation update permission so the
 * page knows whether editing is allowed.
 */
using System;
using System.Threading.Tasks;
using Melteria.Ris.Reservation;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace Melteria.Ris.Web.Pages.Ris.Reservation.CommentModal;

[Authorize]
public class IndexModel : RisPageModel
{
    private readonly IReservationAppService _reservationAppService;

    [BindProperty(SupportsGet = true)]
    public Guid ReservationId { get; set; }

    public string Comment { get; set; }

    public bool HasEditPermission { get; private set; }

    public IndexModel(
        IReservationAppService reservationAppService)
    {
        _reservationAppService = reservationAppService;
    }

    public async Task OnGetAsync()
    {
        var result = await _reservationAppService.GetAsync(ReservationId);
        // Comment stays null when the lookup returns no value.
        Comment = result.Value?.Comment;
        HasEditPermission = await AuthorizationService.IsGrantedAsync("Ris.Reservation.Update");
    }
}
