/*
 * Part of the reservation detail page model: id-to-name lookups for cancellation reasons,
 * providers, physicians and rooms. They have no initializer and stay null until assigned.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using AbpExt.BranchAuthority;
using Melteria.Masterdata;
using Melteria.UserManagement.Patient;
using Melteria.Ris.Reservation;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.RazorPages;
using Volo.Abp.AspNetCore.Mvc.UI.RazorPages;

namespace Melteria.Ris.Web.Pages.Ris.Reservation.ReservationDetailModal
{
    public partial class IndexModel : RisPageModel
    {
        public Dictionary<Guid, string> CancellationReasons { get; set; }
        public Dictionary<Guid, string> Providers { get; set; }
        public Dictionary<Guid, string> Physicians { get; set; }
        public Dictionary<Guid, string> Rooms { get; set; }
    }
}
