/*
 * Shows and submits a refund for one order. GET and a failed POST both go through LoadDataAsync,
 * which fills the patient name and code, the refundable amount and both dropdowns, because none of
 * these come back with the form. A valid POST builds a RefundOrderRequest from the bound fields
 * and passes it to the refund service. Success answers with JSON instead of a page, while a thrown
 * refusal is shown through ErrorMessage on the re-rendered form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using Melteria.Masterdata.RefundReason;
using Melteria.Ris.Enums;
using Melteria.Ris.Order;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.RazorPages;
using Microsoft.AspNetCore.Mvc.Rendering;
using Volo.Abp.Users;

namespace Melteria.Ris.Web.Pages.Ris.Orders.RefundMoney;

[Authorize]
public class Index : RisPageModel
{
    private readonly IOrderRefundAppService _orderRefundAppService;
    private readonly IOrderAppService _orderAppService;
    private readonly IRefundReasonAppService _refundReasonAppService;

    /// <summary>
    /// Bound on GET and POST alike, so the order stays known when the form posts back to this page.
    /// </summary>
    [BindProperty(SupportsGet = true)]
    public Guid OrderId { get; set; }
    
    /// <summary>
    /// The range rejects zero and negative amounts; an amount left at its default of 0 fails it
    /// too, for example when the field is not sent.
    /// </summary>
    [BindProperty]
    [Required]
    [Range(0.01, double.MaxValue, ErrorMessage = "Refund amount must be greater than zero")]
    public decimal RefundAmount { get; set; }
    
    [BindProperty]
    [Required]
    public string PaymentMethod { get; set; }

    [BindProperty]
    [Required]
    public Guid RefundReasonId { get; set; }
    
    [BindProperty]
    public string RefundReasonText { get; set; }

    [BindProperty]
    public string Comment { get; set; }

    public decimal RefundableAmount { get; set; }
    public string ErrorMessage { get; set; }
    public string PatientName { get; set; }
    public string PatientCode { get; set; }

    public List<SelectListItem> PaymentMethods { get; set; } = new List<SelectListItem>();
    public List<SelectListItem> RefundReasons { get; set; } = new List<SelectListItem>();

    public Index(
        IOrderRefundAppService orderRefundAppService,
        IOrderAppService orderAppService,
        IRefundReasonAppService refundReasonAppService)
    {
        _orderRefundAppService = orderRefundAppService;
        _orderAppService = orderAppService;
        _refundReasonAppService = refundReasonAppService;
    }

    public async Task OnGetAsync()
    {
        await LoadDataAsync();
    }

    public async Task<IActionResult> OnPostAsync()
    {
        if (!ModelState.IsValid)
        {
            // Reload the display data before returning the page, since an invalid post carries
            // none of it.
            await LoadDataAsync();
            return Page();
        }

        try
        {
            // The free-text reason travels alongside the chosen reason id; both are passed as
            // posted.
            var request = new RefundOrderRequest
            {
                OrderId = OrderId,
                Amount = RefundAmount,
                PaymentMethod = PaymentMethod,
                RefundReasonId = RefundReasonId,
                RefundReason = RefundReasonText,
                Comment = Comment
            };

            await _orderRefundAppService.RefundAsync(request);
            
            // Success returns JSON rather than a page, so the caller of this post reads the
            // success flag.
            return new JsonResult(new { success = true });
        }
        catch (Exception ex)
        {
            // The refund service's message is shown as is on the re-rendered form, after the
            // display data is loaded again.
            ErrorMessage = ex.Message;
            await LoadDataAsync();
            return Page();
        }
    }

    private async Task LoadDataAsync()
    {
        // A missing order or patient leaves the name and code empty.
        var order = (await _orderAppService.GetAsync(OrderId)).ValueOrDefault;
        PatientName = order?.Patient?.Name;
        PatientCode = order?.Patient?.Code;

        RefundableAmount = await _orderRefundAppService.GetRefundableAmountAsync(OrderId);
        await PopulateDropdownsAsync();
    }

    /// <summary>
    /// Payment method values are the enum member names, so the posted PaymentMethod is a name such
    /// as "BankTransfer"; the texts are fixed English rather than localized.
    /// </summary>
    private async Task PopulateDropdownsAsync()
    {
        // Payment Methods
        PaymentMethods = new List<SelectListItem>
        {
            new SelectListItem { Value = PaymentMethodEnum.Cash.ToString(), Text = "Cash" },
            new SelectListItem { Value = PaymentMethodEnum.Visa.ToString(), Text = "Visa" },
            new SelectListItem { Value = PaymentMethodEnum.BankTransfer.ToString(), Text = "Bank Transfer" }
        };

        // Refund Reasons
        var reasons = await _refundReasonAppService.GetSelectTwoListAsync();
        // Reason values are Guid strings, which bind back into RefundReasonId on post.
        RefundReasons = reasons.Select(x => new SelectListItem(x.Text, x.Id.ToString())).ToList();
    }
}
