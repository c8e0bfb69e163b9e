using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using AbpExt.BranchAuthority;
using Melteria.Masterdata;
using Melteria.UserManagement.Patient;
using Melteria.Ris.Reservation;
using Melteria.Ris.Shared;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.RazorPages;
using Volo.Abp.AspNetCore.Mvc.UI.RazorPages;

namespace Melteria.Ris.Web.Pages.Ris.Reservation.ReservationDetailModal
{
    public partial class IndexModel : AbpPageModel
    {
        public ReservationDto? Reservation { get; private set; }
        public PatientDto? Patient { get; private set; }
        public Guid ReservationId { get; private set; }

        public Dictionary<Guid, string> CancellationReasons { get; set; }
        public Dictionary<Guid, string> Providers { get; set; }
        public Dictionary<Guid, string> Physicians { get; set; }
        public Dictionary<Guid, string> Rooms { get; set; }

        public IndexModel()
        {
            CancellationReasons = new Dictionary<Guid, string>();
            Providers = new Dictionary<Guid, string>();
            Physicians = new Dictionary<Guid, string>();
            Rooms = new Dictionary<Guid, string>();
        }

        public async Task<IActionResult> OnGetAsync(Guid reservationId)
        {
            // Kept apart from Reservation because the view writes it into the hidden
            // currentReservationId input.
            ReservationId = reservationId;
            Reservation = await AppService.GetAsync(reservationId);

            // A missing reservation returns the _ReservationNotFound partial instead of this page,
            // so the view's own not-found branch is never reached through this handler.
            if (Reservation == null)
            {
                return new PartialViewResult
                {
                    ViewName = "_ReservationNotFound"
                };
            }

            // Patient details are fetched separately because the view reads the mobile number from
            // the patient's contact list. Patient stays null when the reservation's patient id is
            // Guid.Empty.
            if (Reservation.Patient?.Id != Guid.Empty)
            {
                Patient = await _patientAppService.GetAsync(Reservation.Patient!.Id.GetValueOrDefault());
            }
            return Page();
        }
    }
}
