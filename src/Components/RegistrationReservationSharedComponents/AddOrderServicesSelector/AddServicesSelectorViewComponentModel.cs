using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Melteria.Ris.Web.Components.RegistrationReservationSharedComponents.AddOrderServicesSelector;

public class AddServicesSelectorViewComponentModel
{
    /// <summary>
    /// The ordered services as a JSON string; the view parses it into addOrderServiceComponentData.
    /// </summary>
    public string JsonOrderedServices { get; set; }
    public bool AllowOverrideServicePrice { get; set; }
    public bool AllowOverridePatientPercentage { get; set; }
    public decimal MaxPatientPercentage { get; set; }
    public List<SelectListItem> RoomsList { get; set; } = new();
    public List<SelectListItem> ProvidersList { get; set; } = new();
    public List<SelectListItem> DiscountReasonList { get; set; } = new();
}
