/*
 * Loads the reservation named by the bound ReservationId, works out how much is still owed, and
 * builds the payment-method dropdown for the downpayment modal. The reservation is fetched first.
 * Only if that succeeds with a non-null value is the remaining-due amount fetched. That amount is
 * then reduced by the net downpayments already taken. If either call fails, RemainingDue stays 0.
 * PaymentMethods is built in every case.
 */
using Melteria.Ris.Enums;
using Melteria.Ris.Localization;
using Melteria.Ris.Reservation;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.RazorPages;
using Microsoft.Extensions.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Melteria.Ris.Web.Pages.Ris.Reservation.DownpaymentModal
{
    [Authorize]
    public class IndexModel : RisPageModel
    {
        private readonly IReservationAppService _reservationAppService;
        private readonly IStringLocalizer<RisResource> _localizer;

        [BindProperty(SupportsGet = true)]
        public Guid ReservationId { get; set; }

        public ReservationDto? Reservation { get; set; }
        public decimal RemainingDue { get; set; }

        public List<SelectListItem> PaymentMethods { get; set; }

        public IndexModel(
            IReservationAppService reservationAppService,
            IStringLocalizer<RisResource> localizer)
        {
            _reservationAppService = reservationAppService;
            _localizer = localizer;
        }

        public async Task OnGetAsync()
        {
            var res = await _reservationAppService.GetByIdAsync(ReservationId);
            if (res.IsSuccess)
            {
                Reservation = res.Value;
                if (Reservation != null)
                {
                    // Net paid is downpayments minus refunds, e.g. 500 paid and 100 refunded gives
                    // 400.
                    decimal totalNetPaid = Reservation.TotalDownpayment - Reservation.TotalDownpaymentRefunded;

                    var remainingDueRes = await _reservationAppService.GetRemainingDueAsync(ReservationId);

                    if (remainingDueRes.IsSuccess)
                    {
                        // The service's remaining-due value has the net downpayment taken off,
                        // e.g. 1000 − 400 = 600.
                        RemainingDue = remainingDueRes.Value - totalNetPaid;
                    }
                }
            }

            // Each PaymentMethodEnum value becomes one option, with its integer value as the
            // value. The label is looked up under the key "PaymentMethod:" followed by the member
            // name.
            PaymentMethods = Enum.GetValues(typeof(PaymentMethodEnum))
                .OfType<PaymentMethodEnum>()
                .Select(pm => new SelectListItem
                {
                    Value = ((int)pm).ToString(),
                    Text = _localizer[$"PaymentMethod:{pm}"]
                })
                .ToList();
        }
    }
}
