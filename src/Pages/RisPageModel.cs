using Melteria.Ris.Localization;
using Volo.Abp.AspNetCore.Mvc.UI.RazorPages;

namespace Melteria.Ris.Web.Pages;

/// <summary>
/// Base of the RIS pages: L looks keys up in RisResource.
/// </summary>
public abstract class RisPageModel : AbpPageModel
{
    protected RisPageModel()
    {
        LocalizationResourceType = typeof(RisResource);
    }
}
