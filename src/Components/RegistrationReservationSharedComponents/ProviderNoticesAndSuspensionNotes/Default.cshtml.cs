/*
 * Declares a view component, registered under a dotted name, that keeps an injected HTML localizer
 * for resource strings and two settable string properties.
 */
using Melteria.Ris.Localization;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Localization;
using Melteria.Ris.Permissions;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Melteria.Ris.Web.Components.RegistrationReservationSharedComponents.ProviderNoticesAndSuspensionNotes;

[ViewComponent(Name = "RegistrationReservation.ProviderNoticesAndSuspensionNotes")]
public partial class ProviderNoticesViewComponent : RisViewComponent
{
    /// <summary>
    /// Getter-only, so the localizer assigned in the constructor cannot be replaced afterward.
    /// </summary>
    protected IHtmlLocalizer<RisResource> L { get; }

    public string ModelName { get; set; }

    public string Target { get; set; }
    
    public ProviderNoticesViewComponent(IHtmlLocalizer<RisResource> htmlLocalizer)
    {
        L = htmlLocalizer;
    }
}
