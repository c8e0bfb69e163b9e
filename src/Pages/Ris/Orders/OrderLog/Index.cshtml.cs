/*
 * Order log page model: it only binds the order Id from the request, on GET too, and OnGet does
 * nothing more.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System;

namespace Melteria.Ris.Web.Pages.Ris.Orders.OrderLog
{
    [Authorize]
    public class IndexModel : RisPageModel
    {
        [BindProperty(SupportsGet = true)]
        public Guid Id { get; set; }

        public void OnGet()
        {

        }
    }
}
