/*
 * Builds the dashboard's branch dropdown from the branch lookup, with each item's value being the
 * branch Id as a string. When the user holds the "Ris.EnforceBranchSwitch" permission, the branch
 * of the current authority is also preselected.
 */
using AbpExt.BranchAuthority.Abstractions;
using Melteria.Masterdata.Branch;
using Melteria.Masterdata.PagedResultToSelectTwo;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Melteria.Ris.Web.Pages.Ris.Dashboard
{
    [Authorize]
    public class Index : RisPageModel
    {
        private readonly IBranchAppService BranchAppService;

        /// <summary>
        /// Resolved on first use, so it is only looked up when the permission check passes.
        /// </summary>
        protected ICurrentAuthorityBranch _currentAuthorityBranch => LazyServiceProvider.LazyGetRequiredService<ICurrentAuthorityBranch>();
        public bool EnforceBranchSwitch { get; set; }
        public List<SelectListItem> BranchList { get; set; } = new List<SelectListItem>();

        public Index(IBranchAppService branchAppService)
        {
            BranchAppService = branchAppService;
        }
        public async Task OnGetAsync()
        {

            var branches = await BranchAppService.GetBranchesSelectTwoListAsync();
            BranchList = branches.Value.Select(x => new SelectListItem(x.Text, x.Id.ToString())).ToList();
            EnforceBranchSwitch = await AuthorizationService.IsGrantedAsync("Ris.EnforceBranchSwitch");
            if (EnforceBranchSwitch)
            {
                var defaultBranchId = _currentAuthorityBranch.Id.Value;
                // Marks each existing item in place. Values are Guid strings, so the current
                // branch's Id is formatted the same way before comparing; every other item ends up
                // unselected.
                BranchList = BranchList.Select(s => { s.Selected = s.Value == defaultBranchId.ToString(); return s; }).ToList();
            }
        }
    }
}
