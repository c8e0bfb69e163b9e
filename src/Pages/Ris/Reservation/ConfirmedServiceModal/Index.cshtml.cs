/*
 * Loads every service from ServicesRepo into a select list, with an empty choice first. The
 * reservation ids, reservation id and status are taken from the request, while PatientId and
 * Description are not bound.
 */
using Melteria.Ris.Services;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.RazorPages;
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.AspNetCore.Mvc.UI.RazorPages;

namespace Melteria.Ris.Web.Pages.Ris.Reservation.ConfirmedServiceModal;

public partial class IndexModel : AbpPageModel
{
    [BindProperty(SupportsGet = true)]
    public Guid ReservationId { get; set; }

    [BindProperty(SupportsGet = true)]
    public string? ReservationsIds { get; set; }

    public Guid PatientId { get; set; }

    [BindProperty(SupportsGet = true)]
    public int Status { get; set; } = 0;

    public string? Description { get; set; }


    public List<SelectListItem> ServiceSelectList { get; set; }

    public async Task OnGetAsync()
    {
        await LoadServiceSelectListAsync();
    }

    #region Load

    private async Task LoadServiceSelectListAsync()
    {
        var services = await ServicesRepo.GetListAsync();
        ServiceSelectList = services
            .Select(x => x.ToSelectListItem(x.Id, x.Name))
            .ToList();

        // An empty, preselected entry goes first so the dropdown starts with no service chosen.
        ServiceSelectList.Insert(0, new SelectListItem("", "", true));
    }

    #endregion
}
