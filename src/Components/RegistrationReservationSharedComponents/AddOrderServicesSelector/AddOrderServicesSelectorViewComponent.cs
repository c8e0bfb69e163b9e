/*
 * Builds the model for the card that adds services to a new order and renders it from a fixed view
 * path. The price override rules come first from the base class's GetPriceRulesAsync and are
 * copied onto the model. The caller's services reach the page as one JSON string. The rooms,
 * providers and discount reasons are each loaded and turned into select list items of display text
 * and id.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Melteria.Masterdata.DiscountReason;
using Melteria.Masterdata.Provider;
using Melteria.Masterdata.Room;
using Melteria.Ris.Reservation;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Melteria.Ris.Web.Components.RegistrationReservationSharedComponents.AddOrderServicesSelector;

/// <summary>
/// The card that adds services to a new order, starting from the services its caller passes.
/// </summary>
[ViewComponent(Name = "RegistrationReservation.AddOrderServicesSelector")]
public class AddOrderServicesSelectorViewComponent : RisViewComponent
{
    private readonly IRoomAppService _roomAppService;
    private readonly IProviderAppService _providerAppService;
    private readonly IDiscountReasonAppService _discountReasonAppService;

    public AddOrderServicesSelectorViewComponent(
        IRoomAppService roomAppService,
        IProviderAppService providerAppService,
        IDiscountReasonAppService discountReasonAppService)
    {
        _roomAppService = roomAppService;
        _providerAppService = providerAppService;
        _discountReasonAppService = discountReasonAppService;
    }

    /// <summary>
    /// A null or missing orderedServices is replaced by an empty list, so the JSON is [] rather
    /// than null; JsonSerializerOptions.Web writes camelCase property names.
    /// </summary>
    public async Task<IViewComponentResult> InvokeAsync(List<ReservationServiceDto> orderedServices = null)
    {
        var rules = await GetPriceRulesAsync();
        // Each lookup reads .Value of its FluentResults result, which throws when the lookup
        // failed, so a failed list aborts the render instead of giving an empty list.
        var model = new AddServicesSelectorViewComponentModel
        {
            JsonOrderedServices = JsonSerializer.Serialize(orderedServices ?? new(), JsonSerializerOptions.Web),
            AllowOverrideServicePrice = rules.AllowOverrideServicePrice,
            AllowOverridePatientPercentage = rules.AllowOverridePatientPercentage,
            MaxPatientPercentage = rules.MaxPatientPercentage,
            RoomsList = (await _roomAppService.GetRoomsSelectTwoListAsync()).Value.Select(x => new SelectListItem(x.Text, x.Id.ToString())).ToList(),
            ProvidersList = (await _providerAppService.GetProvidersSelectTwoListAsync()).Value.Select(x => new SelectListItem(x.Text, x.Id.ToString())).ToList(),
            DiscountReasonList = (await _discountReasonAppService.GetDiscountReasonsSelectTwoListAsync()).Value.Select(x => new SelectListItem(x.Text, x.Id.ToString())).ToList()
        };
        return View("/Components/RegistrationReservationSharedComponents/AddOrderServicesSelector/Default.cshtml", model);
    }
}
