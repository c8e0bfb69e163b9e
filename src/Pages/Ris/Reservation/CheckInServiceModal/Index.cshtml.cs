/*
 * Builds the services a patient can check in, from reserved services found for the given patient
 * and reservation. The reservation service returns reservation ids mapped to service ids. The
 * service lookup is narrowed to ids found under any reservation, and the reservation ids are
 * passed on as a comma list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melteria.Masterdata.Service;
using Melteria.Ris.Reservation;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Melteria.Ris.Web.Pages.Ris.Reservation.CheckInServiceModal;

[Authorize]
public class IndexModel : RisPageModel
{
    private readonly IServiceServiceAppService ServiceAppService;
    private readonly IReservationAppService ReservationAppService;

    public List<SelectListItem> ServiceSelectList { get; set; } = new();

    [BindProperty(SupportsGet = true)]
    public Guid PatientId { get; set; }

    [BindProperty(SupportsGet = true)]
    public Guid ReservationId { get; set; }

    public string ReservationsIds { get; set; }

    public IndexModel(
        IServiceServiceAppService serviceAppService,
        IReservationAppService reservationAppService)
    {
        ServiceAppService = serviceAppService;
        ReservationAppService = reservationAppService;
    }

    public async Task OnGet()
    {
        var reservedServices = await ReservationAppService.GetPatientReservedServicesInSameBranchIdsAsync(PatientId, ReservationId);
        var services = (await ServiceAppService.GetServicesSelectTwoListAsync()).Value;
        // Filtering the lookup keeps each service once: for {R1:[S1,S2], R2:[S2]} the list holds
        // S1 and S2.
        ServiceSelectList = services.Where(service => reservedServices.Value.Values.SelectMany(x => x).Contains(service.Id)).Select(service => new SelectListItem
        {
            Text = service.Text,
            Value = service.Id.ToString()
        }).ToList();
        // For that same example this gives "R1,R2", in the order of the map's keys.
        ReservationsIds = string.Join(",", reservedServices.Value.Keys);
    }
}
