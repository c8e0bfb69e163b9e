/*
 * Fills the dropdowns of the create referring physician form. Providers follow a "Please Select"
 * placeholder, commission types and priorities come from their enums with localized texts, and
 * responsible sales come from the local user lookup. Nothing on this model is bound from the
 * request, and ReferringPhysician starts as default.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.Localization;
using Microsoft.AspNetCore.Mvc.Rendering;
using Melteria.Masterdata;
using Melteria.UserManagement.ReferringPhysician;
using Melteria.Masterdata.Provider;
using Melteria.Masterdata.LocalUser;
using Melteria.Ris.Localization;
using Melteria.Ris.Enums;
namespace Melteria.Ris.Web.Pages.Ris.Registration.CreateReferringPhysician
{
    [Authorize]
    public class IndexModel : RisPageModel
    {
        private readonly IStringLocalizer<RisResource> Localizer;
        private readonly IProviderAppService ProviderAppService;
        private readonly ILocalUserLookupAppService LocalUserLookupAppService;

        public CreateUpdateReferringPhysicianDto ReferringPhysician { get; set; } = default!;

        public List<SelectListItem> CommissionTypeList { get; set; } = new();
        public List<SelectListItem> PriorityList { get; set; } = new();
        public List<SelectListItem> ProvidersList { get; set; } = new()
        {
            new SelectListItem("Please Select", "")
        };
        public List<SelectListItem> ResponsibleSalesList { get; set; } = new()
        {
            new SelectListItem("Please Select", "")
        };

        public IndexModel(IStringLocalizer<RisResource> localizer, IProviderAppService providerAppService, ILocalUserLookupAppService localUserLookupAppService)
        {
            Localizer = localizer;
            ProviderAppService = providerAppService;
            LocalUserLookupAppService = localUserLookupAppService;
        }

        public async Task OnGetAsync()
        {
            var providers = await ProviderAppService.GetProvidersSelectTwoListAsync();

            // Appended, so the placeholder with an empty value stays first.
            ProvidersList.AddRange(providers.Value
                .Select(x => new SelectListItem(x.Text, x.Id.ToString()))
                .ToList());

            // Texts come from keys "CommissionType:" plus the member name, with InHouseDoctor
            // preselected; the priority list below preselects Stat.
            CommissionTypeList = Enums.EnumExtensions.ToLocalizedSelectList<CommissionType>(
                CommissionType.InHouseDoctor,
                L,
                "CommissionType:"
            );
            PriorityList = Enums.EnumExtensions.ToLocalizedSelectList<Priority>(
                Priority.Stat,
                L,
                "Priority:");

            var responsibleSales = await LocalUserLookupAppService.GetResponsibleSalesSelectTwoListAsync();

            // Assigned rather than appended, so after OnGetAsync the list holds only the lookup's
            // entries and the initial placeholder is gone.
            ResponsibleSalesList = responsibleSales.Value
                .Select(x => new SelectListItem(x.Text, x.Id.ToString()))
                .ToList();
        }
    }
}
