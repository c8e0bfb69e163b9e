/*
 * Authorized Razor page that binds an order id from the request; its GET handler does nothing
 * else.
 */
using System;
using System.Threading.Tasks;
using Melteria.Ris.Order;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.RazorPages;

namespace Melteria.Ris.Web.Pages.Ris.Orders.TransactionHistory;

[Authorize]
public class Index : RisPageModel
{
    /// <summary>
    /// SupportsGet lets GET requests fill this from route or query values.
    /// </summary>
    [BindProperty(SupportsGet = true)]
    public Guid OrderId { get; set; }

    public async Task OnGetAsync()
    {
        await Task.CompletedTask;
    }

}
