/*
 * Renders provider inactivity notices and coverage plan suspension notes through one fixed Razor
 * view, turning the optional lists passed at invocation into a model whose HasNotices flag tells
 * whether any notice exists.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp.AspNetCore.Mvc;

namespace Melteria.Ris.Web.Components.RegistrationReservationSharedComponents.ProviderNoticesAndSuspensionNotes;

public partial class ProviderNoticesViewComponent : RisViewComponent
{
    public ProviderNoticesViewComponentModel ViewComponentModel { get; set; } = new();

    public async Task<IViewComponentResult> InvokeAsync(
        List<ProviderNoticeDto>? providerNotices = null,
        List<CoveragePlanSuspensionDto>? suspensionNotes = null)
    {
        await Task.CompletedTask;
        
        // Null arguments become empty lists, so the view can always iterate and HasNotices is
        // false rather than throwing when nothing is passed.
        ViewComponentModel = new ProviderNoticesViewComponentModel
        {
            ProviderNotices = providerNotices ?? new List<ProviderNoticeDto>(),
            SuspensionNotes = suspensionNotes ?? new List<CoveragePlanSuspensionDto>()
        };
        
        // An absolute view path is given, so the view is found at this exact location instead of
        // by the default lookup.
        return View("/Components/RegistrationReservationSharedComponents/ProviderNoticesAndSuspensionNotes/Default.cshtml", ViewComponentModel);
    }
}

public class ProviderNoticeDto
{
    public string ProviderName { get; set; } = string.Empty;
    public string InactiveNotice { get; set; } = string.Empty;
}

public class ProviderNoticesViewComponentModel
{
    public List<ProviderNoticeDto> ProviderNotices { get; set; } = new();
    public List<CoveragePlanSuspensionDto> SuspensionNotes { get; set; } = new();
    /// <summary>
    /// True when either list has entries: no provider notices plus one suspension still gives true.
    /// </summary>
    public bool HasNotices => ProviderNotices.Count > 0 || SuspensionNotes.Count > 0;
}

public class CoveragePlanSuspensionDto
{
    public string CoveragePlanName { get; set; } = string.Empty;
    public string SuspensionReason { get; set; } = string.Empty;
}
