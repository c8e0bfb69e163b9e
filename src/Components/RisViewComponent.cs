using System.Globalization;
using System.Threading.Tasks;
using Melteria.Ris.Permissions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.AspNetCore.Mvc;
using Volo.Abp.Settings;

namespace Melteria.Ris.Web.Components;

public abstract class RisViewComponent : AbpViewComponent
{
    /// <summary>
    /// What the signed-in user may change of a service's price: the two override permissions, and the
    /// highest patient percentage from the setting "Ris.MaxPatientPercentage" (0 when unset).
    /// </summary>
    protected async Task<(bool AllowOverrideServicePrice, bool AllowOverridePatientPercentage, decimal MaxPatientPercentage)> GetPriceRulesAsync()
    {
        var authorizationService = HttpContext.RequestServices.GetRequiredService<IAuthorizationService>();
        var maxPatientPercentage = await HttpContext.RequestServices.GetRequiredService<ISettingProvider>().GetOrNullAsync("Ris.MaxPatientPercentage");
        return (await authorizationService.IsGrantedAsync(RisPermissions.OverrideServicePrice),
            await authorizationService.IsGrantedAsync(RisPermissions.OverridePatientPercentage),
            decimal.TryParse(maxPatientPercentage, NumberStyles.Number, CultureInfo.InvariantCulture, out var max) ? max : 0);
    }
}
