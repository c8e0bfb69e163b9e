/*
 * Builds the model for the card that picks a reservation's services and renders it from a fixed
 * view path. It copies the price override rules from the base class's GetPriceRulesAsync and adds
 * room, provider and performing physician lists as select list items. Unlike the add-order card,
 * it takes no existing services, only an optional room to preselect.
 */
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
public class ServicesSelectorViewComponent : RisViewComponent
{
    private readonly IRoomAppService _roomAppService;
    private readonly IProviderAppService _providerAppService;
    private readonly IPerformingPhysicianAppService _performingPhysicianAppService;

    public ServicesSelectorViewComponent(
        IRoomAppService roomAppService,
        IProviderAppService providerAppService,
        IPerformingPhysicianAppService performingPhysicianAppService)
    {
        _roomAppService = roomAppService;
        _providerAppService = providerAppService;
        _performingPhysicianAppService = performingPhysicianAppService;
    }

    /// <summary>
    /// The room whose id equals defaultRoomId is marked selected. With a null defaultRoomId no Guid
    /// compares equal, so no room is preselected. An id missing from the list also selects nothing,
    /// while DefaultRoomId still carries it.
    /// </summary>
    public async Task<IViewComponentResult> InvokeAsync(Guid? defaultRoomId = null)
    {
        var rules = await GetPriceRulesAsync();
        // The three lists read .Value of their FluentResults results, which throws on a failed
        // lookup.
        var model = new ServicesSelectorViewComponentModel
        {
            DefaultRoomId = defaultRoomId,
            RoomsList = (await _roomAppService.GetRoomsSelectTwoListAsync()).Value.Select(x => new SelectListItem(x.Text, x.Id.ToString(), x.Id == defaultRoomId)).ToList(),
            ProvidersList = (await _providerAppService.GetProvidersSelectTwoListAsync()).Value.Select(x => new SelectListItem(x.Text, x.Id.ToString())).ToList(),
            PerformingPhysiciansList = (await _performingPhysicianAppService.GetPerformingPhysiciansSelectTwoListAsync()).Value.Select(x => new SelectListItem(x.Text, x.Id.ToString())).ToList(),
            AllowOverrideServicePrice = rules.AllowOverrideServicePrice,
            AllowOverridePatientPercentage = rules.AllowOverridePatientPercentage,
            MaxPatientPercentage = rules.MaxPatientPercentage
        };
        return View("/Components/RegistrationReservationSharedComponents/ServicesSelector/Default.cshtml", model);
    }
}
