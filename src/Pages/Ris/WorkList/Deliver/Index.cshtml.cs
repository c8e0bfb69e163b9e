/*
 * Prepares the deliver form for one work-list entry. It builds a localized list of delivery
 * destinations and, when an order service id arrives in the query, loads that entry and preselects
 * its current destination. The loaded WorkListDirDto is also bound back on post.
 */
using Melteria.Ris.OrderService;
using Melteria.Ris.Enums;
using Melteria.Ris.Localization;
using Microsoft.Extensions.Localization;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Melteria.Ris.Web.Pages.Ris.WorkList.Deliver
{
    [Authorize]
    public class Index : RisPageModel
    {
        /// <summary>
        /// SupportsGet lets these three identifiers bind from the query string on GET, and all
        /// three are passed together to GetWorkListAsync.
        /// </summary>
        [BindProperty(SupportsGet = true)]
        public Guid OrderServiceId { get; set; }
        [BindProperty(SupportsGet = true)]
        public string StudyUid { get; set; }
        [BindProperty(SupportsGet = true)]
        public string AccessionNumber { get; set; }

        /// <summary>
        /// Hides the base L so this page uses the RisResource localizer, resolved from the lazy
        /// provider on each access.
        /// </summary>
        public new IStringLocalizer<RisResource> L => LazyServiceProvider.LazyGetRequiredService<IStringLocalizer<RisResource>>();

        [BindProperty]
        public WorkListDirDto WorkListDirDto { get; set; }
        public List<SelectListItem> DeliverToList { get; set; }

        private readonly IOrderServiceAppService _orderServiceAppService;
        public Index(IOrderServiceAppService appService)
        {
            _orderServiceAppService = appService;
        }
        public async Task OnGetAsync()
        {
            DeliverToList = EnumExtensions.ToLocalizedSelectList(DeliveredToEnum.Reception, L, "DeliveredToEnum:");
            // With an empty Guid nothing is loaded, so WorkListDirDto stays null and no
            // destination is preselected.
            if (OrderServiceId != default)
            {
                var workLists = await _orderServiceAppService.GetWorkListAsync(OrderServiceId, StudyUid, AccessionNumber);
                WorkListDirDto = workLists.Value;

                DeliverToList = DeliverToList.Select(s =>
                 {
                     // Compares item value, the enum member name, so a localized label does not
                     // affect selection.
                     s.Selected = s.Value == WorkListDirDto.DeliveredTo.ToString();
                     return s;
                 }
                ).ToList();
            }
        }
    }
}
