/*
 * Builds the filter dropdowns and a link base path for the reservation page on GET. The branch
 * list holds the branches the signed-in user may work in, with the current branch preselected.
 * Rooms are limited to the current branch when the user holds the "Ris.EnforceBranchSwitch"
 * permission, and otherwise to any of the user's branches. Providers and reservation statuses are
 * appended after a leading empty-valued "Please Select" item, as rooms are. The current branch and
 * setting services are resolved lazily on first use, and the others come through the constructor.
 */
using AbpExt.BranchAuthority.Abstractions;
using Melteria.Ris.Localization;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Settings;

namespace Melteria.Ris.Web.Pages.Ris.ReservationDir
{
    [Authorize]
    public class IndexModel : RisPageModel
    {
        private readonly IStringLocalizer<RisResource> Localizer;
        private readonly Masterdata.Room.IRoomAppService RoomAppService;
        private readonly IBranchAuthorityStore BranchAuthorityStore;
        /// <summary>
        /// Resolved from the ABP lazy service provider on first access rather than in the
        /// constructor.
        /// </summary>
        protected ICurrentAuthorityBranch CurrentAuthorityBranch => LazyServiceProvider.LazyGetRequiredService<ICurrentAuthorityBranch>();
        protected ISettingProvider SettingProvider => LazyServiceProvider.LazyGetRequiredService<ISettingProvider>();
        public bool EnforceBranchSwitch { get; set; }
        /// <summary>
        /// This default is dropped, because OnGetAsync replaces the list outright, so the branch
        /// dropdown has no "Please Select" item.
        /// </summary>
        public List<SelectListItem> BranchList { get; set; } = new() { new SelectListItem("Please Select", "") };
        /// <summary>
        /// The "Please Select" item stays first, because OnGetAsync only appends to this list and
        /// the two below.
        /// </summary>
        public List<SelectListItem> RoomSelectList { get; set; } = new() { new SelectListItem("Please Select", "") };
        public List<SelectListItem> StatusList { get; set; } = new() { new SelectListItem("Please Select", "") };
        public List<SelectListItem> ProviderList { get; set; } = new() { new SelectListItem("Please Select", "") };
        public string SrmBasePath { get; set; }

        private Masterdata.Provider.IProviderAppService _providerAppService => 
            LazyServiceProvider.LazyGetRequiredService<Masterdata.Provider.IProviderAppService>();
        public IndexModel(IStringLocalizer<RisResource> localizer,
            Masterdata.Room.IRoomAppService roomAppService,
            IBranchAuthorityStore branchAuthorityStore)
        {
            Localizer = localizer;
            RoomAppService = roomAppService;
            BranchAuthorityStore = branchAuthorityStore;
        }

        public async Task OnGetAsync()
        {
            // .Value throws InvalidOperationException when the current user has no id.
            var userAllowedBranches = await BranchAuthorityStore.GetUserAuthorityBranchConfigurationsAsync(CurrentUser.Id.Value);
            BranchList = userAllowedBranches.Select(x => new SelectListItem()
            {
                Value = x.Key.ToString(),
                Text = x.Value
            }).ToList();

            // .Value throws InvalidOperationException when no current branch is set.
            var defaultBranchId = CurrentAuthorityBranch.Id.Value;
            BranchList = BranchList.Select(s =>
            {
                s.Selected = s.Value == defaultBranchId.ToString();
                return s;
            }).ToList();
            
            // The allowed branch ids, used to filter rooms when the branch switch is not enforced.
            var BranchIdsList = userAllowedBranches.Select(x => x.Key).ToList();

            EnforceBranchSwitch = await AuthorizationService.IsGrantedAsync("Ris.EnforceBranchSwitch");

            // The result is read through .Value with no IsSuccess check, and FluentResults throws
            // when Value is read from a failed result.
            var rooms = await RoomAppService.GetRoomsSelectTwoListWithBranchIdAsync();
            // For example, with allowed branches A and B and current branch A, enforcing keeps
            // only A's rooms, while not enforcing keeps the rooms of both A and B.
            if (EnforceBranchSwitch)
            {
                RoomSelectList.AddRange(rooms.Value
                    .Where(x => x.BranchId.Value == defaultBranchId)
                    .Select(x => new SelectListItem(x.Name, x.Id.ToString()))
                    .ToList());
            }
            else
            {
                RoomSelectList.AddRange(rooms.Value
                    .Where(x => BranchIdsList.Contains(x.BranchId.Value))
                    .Select(x => new SelectListItem(x.Name, x.Id.ToString()))
                    .ToList());
            }

            var providers = await _providerAppService.GetProvidersSelectTwoListAsync();
            ProviderList.AddRange(providers.Value.Select(x => new SelectListItem(x.Text, x.Id.ToString())).ToList());

            // Each status is listed in underlying-value order. Its value is the enum's byte value
            // as text, and its label is localized by that number, so a status with value 2 uses
            // the key "ReservationStatusEnum:2".
            StatusList.AddRange(Enum.GetValues(typeof(Enums.ReservationStatusEnum))
                         .Cast<Enums.ReservationStatusEnum>()
                         .Select(x => new SelectListItem()
                         {
                             Value = ((byte)x).ToString(),
                             Text = Localizer[$"ReservationStatusEnum:{(byte)x}"]
                         })
                         .ToList());

            var srmPathBaseSetting = await SettingProvider.GetOrNullAsync("Management.SrmPathBase");
            // With no setting, the path falls back to "/srm/". ABP's EnsureEndsWith adds a
            // trailing slash only when one is missing, so "/srm" becomes "/srm/".
            SrmBasePath = (srmPathBaseSetting ?? "/srm/").EnsureEndsWith('/');
        }
    }
}
