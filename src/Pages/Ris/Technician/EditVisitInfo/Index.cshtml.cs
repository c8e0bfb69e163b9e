/*
 * Prefills an order's visit-info edit form: the GET handler loads the order by Id through the
 * order service and copies its visit fields into the bound form model, returning 404 when no order
 * comes back.
 */
using Melteria.Ris.Enums;
using Melteria.Ris.Order;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Threading.Tasks;

namespace Melteria.Ris.Web.Pages.Ris.Technician.EditVisitInfo;

[Authorize]
public class IndexModel : RisPageModel
{
    private readonly IOrderAppService AppService;

    /// <summary>
    /// SupportsGet lets the Id bind from the GET request's route or query.
    /// </summary>
    [BindProperty(SupportsGet = true)]
    public Guid Id { get; set; }

    [BindProperty]
    public UpdateOrderVisitInfoDto OrderVisitInfoArgs { get; set; }

    public IndexModel(IOrderAppService appService)
    {
        AppService = appService;
    }

    public async Task<IActionResult> OnGetAsync()
    {
        // An empty Guid skips the lookup, so the page renders with OrderVisitInfoArgs left unset.
        if (Id != default)
        {
            var order = (await AppService.GetAsync(Id)).ValueOrDefault;
            if (order == null)
            {
                return NotFound();
            }

            // Only these six visit fields are copied from the order.
            OrderVisitInfoArgs = new UpdateOrderVisitInfoDto
            {
                Priority = order.Priority,
                PatientClass = order.PatientClass,
                Comments = order.Comments,
                Diagnosis = order.Diagnosis,
                ClinicalNotes = order.ClinicalNotes,
                ReferringPhysician = order.ReferringPhysician
            };
        }
        return Page();
    }
}
