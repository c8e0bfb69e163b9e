/*
 * Adds to the attachments page model the OrderDto it displays, as a settable property.
 */
using Melteria.Ris.Localization;
using Melteria.Ris.Order;
using System;
using System.Threading.Tasks;
using Volo.Abp.AspNetCore.Mvc.UI.RazorPages;

namespace Melteria.Ris.Web.Pages.Ris.Orders.ViewAttachments
{
    public partial class IndexModel : RisPageModel
    {
        public OrderDto OrderDetails { get; set; }
    }
}
