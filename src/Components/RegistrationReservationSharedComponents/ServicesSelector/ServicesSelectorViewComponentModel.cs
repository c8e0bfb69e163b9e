/*
 * View model of the services selector card; the three lists start empty, so the view can enumerate
 * them even when a caller leaves them unset.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Melteria.Ris.Web.Components.RegistrationReservationSharedComponents.ServicesSelector;

public class ServicesSelectorViewComponentModel
{
    /// <summary>
    /// Null means no room is preselected.
    /// </summary>
    public Guid? DefaultRoomId { get; set; }
    public List<SelectListItem> RoomsList { get; set; } = new();
    public List<SelectListItem> ProvidersList { get; set; } = new();
    public List<SelectListItem> PerformingPhysiciansList { get; set; } = new();
    public bool AllowOverrideServicePrice { get; set; }
    public bool AllowOverridePatientPercentage { get; set; }
    public decimal MaxPatientPercentage { get; set; }
}
