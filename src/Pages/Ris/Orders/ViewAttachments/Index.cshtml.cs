/*
 * Attachments page model: it only binds the order Id from the request, on GET too, and OnGet does
 * nothing more.
 */
using System;
using Melteria.Ris.Order;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.RazorPages;

namespace Melteria.Ris.Web.Pages.Ris.Orders.ViewAttachments;

[Authorize]
public partial class IndexModel : RisPageModel
{
    [BindProperty(SupportsGet = true)]
    public Guid OrderId { get; set; }

    public void OnGet()
    {
    }

}
