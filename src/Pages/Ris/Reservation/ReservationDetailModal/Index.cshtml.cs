/*
 * Loads one reservation and its patient for the detail modal, and maps numeric statuses to CSS
 * class names. An empty ReservationId skips loading, while a failed result or any exception leaves
 * Reservation null.
 */
using Melteria.Ris.Enums;
using Melteria.Ris.Localization;
using Melteria.Ris.Reservation;
using Melteria.UserManagement.Patient;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Localization;
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Threading.Tasks;

namespace Melteria.Ris.Web.Pages.Ris.Reservation.ReservationDetailModal
{
    [Authorize]
    public partial class IndexModel : RisPageModel
    {
        private readonly IReservationAppService _reservationAppService;
        private readonly IPatientAppService _patientAppService;
        private readonly IStringLocalizer<RisResource> _localizer;
        public IndexModel(IReservationAppService reservationAppService, IPatientAppService patientAppService, IStringLocalizer<RisResource> localizer)
        {
            _reservationAppService = reservationAppService;
            _patientAppService = patientAppService;
            _localizer = localizer;
            // The four lookups start empty rather than null.
            CancellationReasons = new Dictionary<Guid, string>();
            Providers = new Dictionary<Guid, string>();
            Physicians = new Dictionary<Guid, string>();
            Rooms = new Dictionary<Guid, string>();
        }

        [BindProperty(SupportsGet = true)]
        public Guid ReservationId { get; set; }

        public ReservationDto Reservation { get; set; }
        public PatientDto Patient { get; set; }

        public async Task OnGetAsync()
        {

            if (ReservationId != Guid.Empty)
            {
                try
                {
                    var result = await _reservationAppService.GetAsync(ReservationId);
                    // A failed result leaves Patient unloaded as well.
                    Reservation = result.IsSuccess ? result.Value : null;
                    if (result.IsSuccess)
                    {
                        Patient = await _patientAppService.GetAsync(Reservation.Patient.Id);
                    }
                }
                catch (Exception)
                {
                    // Also reached when the patient call throws after a successful reservation
                    // load. Reservation is then cleared even though it was found, and Patient
                    // stays null.
                    Reservation = null;
                }
            }

        }


        /// <summary>
        /// Statuses 0 to 4 each get their own class, so 3 gives "bg-success". Any other number,
        /// such as -1 or 5, falls to "bg-secondary".
        /// </summary>
        public string GetStatusClass(int status)
        {
            return status switch
            {
                0 => "bg-primary",
                1 => "bg-info",
                2 => "bg-warning",
                3 => "bg-success",
                4 => "bg-danger",
                _ => "bg-secondary"
            };
        }
    }
}
