/*
 * Builds a refund form for signed-in users. The account Id and refundable amount are bound from
 * the request, GET included, and the GET handler fills the reason dropdown from the refund reason
 * service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melteria.Masterdata.RefundReason;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Melteria.Ris.Web.Pages.Ris.PatientRefund.Refund;

[Authorize]
public class Index : RisPageModel
{
    private readonly IRefundReasonAppService _refundReasonAppService;
    public List<SelectListItem> ReasonsList { get; set; } = new();
    [BindProperty(SupportsGet = true)] public Guid AccountId { get; set; }
    [BindProperty(SupportsGet = true)] public decimal RefundableAmount { get; set; }
    public Index(IRefundReasonAppService refundReasonAppService)
    {
        _refundReasonAppService = refundReasonAppService;
    }

    public async Task OnGetAsync()
    {
        var reasons = await _refundReasonAppService.GetSelectTwoListAsync();

        // Each reason becomes an option that shows its text and submits its Id as a string.
        ReasonsList = reasons.Select(x => new SelectListItem(x.Text, x.Id.ToString())).ToList();
    }
}
