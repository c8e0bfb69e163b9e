using System;
using System.Linq;
using System.Threading.Tasks;
using Melteria.Masterdata.PerformingPhysician;
using Melteria.Masterdata.Provider;
using Melteria.Masterdata.Room;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Melteria.Ris.Web.Components.RegistrationReservationSharedComponents.ServicesSelector;

/// <summary>
/// The card that picks a reservation's services, with the given room preselected.
/// </summary>
[ViewComponent(Name = "RegistrationReservation.ServicesSelector")]
public class ServicesSelectorViewComponent(
    IRoomAppService roomAppService,
    IProviderAppService providerAppService,
    IPerformingPhysicianAppService performingPhysicianAppService) : RisViewComponent
{
    public async Task<IViewComponentResult> InvokeAsync(Guid? defaultRoomId = null)
    {
        var rules = await GetPriceRulesAsync();
        var model = new ServicesSelectorViewComponentModel
        {
            DefaultRoomId = defaultRoomId,
            RoomsList = (await roomAppService.GetRoomsSelectTwoListAsync()).Value.Select(x => new SelectListItem(x.Text, x.Id.ToString(), x.Id == defaultRoomId)).ToList(),
            ProvidersList = (await providerAppService.GetProvidersSelectTwoListAsync()).Value.Select(x => new SelectListItem(x.Text, x.Id.ToString())).ToList(),
            PerformingPhysiciansList = (await performingPhysicianAppService.GetPerformingPhysiciansSelectTwoListAsync()).Value.Select(x => new SelectListItem(x.Text, x.Id.ToString())).ToList(),
            AllowOverrideServicePrice = rules.AllowOverrideServicePrice,
            AllowOverridePatientPercentage = rules.AllowOverridePatientPercentage,
            MaxPatientPercentage = rules.MaxPatientPercentage
        };
        return View("/Components/RegistrationReservationSharedComponents/ServicesSelector/Default.cshtml", model);
    }
}
