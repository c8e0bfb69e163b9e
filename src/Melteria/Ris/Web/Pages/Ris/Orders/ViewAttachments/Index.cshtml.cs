using Melteria.Ris.Localization;
using Melteria.Ris.Orders;
using System;
using System.Threading.Tasks;
using Volo.Abp.AspNetCore.Mvc.UI.RazorPages;

namespace Melteria.Ris.Web.Pages.Ris.Orders.ViewAttachments
{
    public class IndexModel : RisPageModel
    {
        public OrderDto OrderDetails { get; set; }
        /// <summary>
        /// Rendered into the hidden viewAttachmentsOrderId input in the modal body.
        /// </summary>
        public Guid OrderId { get; set; }
        public async Task OnGetAsync()
        {
        }
    }
}
