/*
 * Fills the drop-down lists for the work-list filter page on GET. Branch, room, modality, provider
 * and service lists each start with a placeholder whose value is empty. The items returned by each
 * list's select-two lookup are appended after it as text and id pairs. Two permission checks set
 * flags for the page, and one of them also preselects the user's current branch. Study status
 * options come from the enum itself rather than from a service.
 */
using Melteria.Masterdata.Branch;
using Melteria.Masterdata.Modality;
using Melteria.Masterdata.Provider;
using Melteria.Masterdata.Room;
using Melteria.Masterdata.Service;
using Melteria.Ris.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc.Rendering;
using AbpExt.BranchAuthority.Abstractions;

namespace Melteria.Ris.Web.Pages.Ris.WorkList
{
    [Authorize]
    public class IndexModel : RisPageModel
    {
        public List<SelectListItem> ModalityList { get; set; } =
            new List<SelectListItem> {
                new SelectListItem("Please Select", ""),
            };

        public List<SelectListItem> BranchList { get; set; } =
            new List<SelectListItem> {
                new SelectListItem("Please Select", ""),
            };

        public List<SelectListItem> RoomSelectList { get; set; } =
            new List<SelectListItem> {
                new SelectListItem("Please Select", ""),
            };

        public List<SelectListItem> ProviderList { get; set; } =
            new List<SelectListItem> {
                new SelectListItem("Please Select", ""),
            };

        public List<SelectListItem> ServiceList { get; set; } =
            new List<SelectListItem> {
                new SelectListItem("Please Select", ""),
            };

        /// <summary>
        /// Starts empty. Its placeholder is added in OnGetAsync with a localized label, unlike the
        /// fixed English placeholder of the other lists.
        /// </summary>
        public List<SelectListItem> StudyStatusList { get; set; }
            = new List<SelectListItem>();

        public bool EnforceBranchSwitch { get; set; }
        public bool AllowOpenNonPaidWorklist { get; set; }

        private readonly IRoomAppService RoomAppService;
        private readonly IModalityAppService ModalityAppService;
        private readonly IBranchAppService BranchAppService;
        /// <summary>
        /// These three services are resolved through the lazy provider when accessed instead of
        /// through the constructor.
        /// </summary>
        private IProviderAppService _providerAppService => LazyServiceProvider.LazyGetRequiredService<IProviderAppService>();
        private IServiceServiceAppService _serviceAppService => LazyServiceProvider.LazyGetRequiredService<IServiceServiceAppService>();
        protected ICurrentAuthorityBranch _currentAuthorityBranch => LazyServiceProvider.LazyGetRequiredService<ICurrentAuthorityBranch>();
        public IndexModel(IRoomAppService roomAppService, IModalityAppService modalityAppService, IBranchAppService branchAppService)
        {
            RoomAppService = roomAppService;
            ModalityAppService = modalityAppService;
            BranchAppService = branchAppService;
        }

        public async Task OnGetAsync()
        {
            var branches = await BranchAppService.GetBranchesSelectTwoListAsync();
            BranchList.AddRange(branches.Value.Select(x => new SelectListItem(x.Text, x.Id.ToString())).ToList());

            // The flag is exposed to the page and also decides the branch preselection below.
            EnforceBranchSwitch = await AuthorizationService.IsGrantedAsync("Ris.EnforceBranchSwitch");

            // The granted status is only stored for the page, and nothing else here uses it.
            AllowOpenNonPaidWorklist = await AuthorizationService.IsGrantedAsync("Ris.WorkList.AllowOpenNonPaidWorklist");
            // This runs after BranchList is filled so a fetched branch can match, and the
            // placeholder's empty value never equals a Guid string. It requires a current
            // authority branch, because Id.Value throws if the id is null.
            if (EnforceBranchSwitch)
            {
                var defaultBranchId = _currentAuthorityBranch.Id.Value;
                BranchList = BranchList.Select(s =>
                {
                    s.Selected = s.Value == defaultBranchId.ToString();
                    return s;
                }).ToList();
            }

            var rooms = await RoomAppService.GetRoomsSelectTwoListAsync();
            RoomSelectList.AddRange(rooms.Value.Select(x => new SelectListItem(x.Text, x.Id.ToString())).ToList());

            var modalities = await ModalityAppService.GetModalitiesSelectTwoListAsync();
            ModalityList.AddRange(modalities.Value.Select(x => new SelectListItem(x.Text, x.Id.ToString())).ToList());

            var providers = await _providerAppService.GetProvidersSelectTwoListAsync();
            ProviderList.AddRange(providers.Value.Select(x => new SelectListItem(x.Text, x.Id.ToString())).ToList());

            var services = await _serviceAppService.GetServicesSelectTwoListAsync();
            ServiceList.AddRange(services.Value.Select(x => new SelectListItem(x.Text, x.Id.ToString())).ToList());

            StudyStatusList.Add(new SelectListItem(L["PleaseSelect"], ""));
            // Both the label key and the value use the enum's byte value, so a member with value 2
            // becomes value "2" labelled by L["StudyStatusEnum:2"].
            StudyStatusList.AddRange(Enum.GetValues<StudyStatus>().Select(s => new SelectListItem(L[$"StudyStatusEnum:{(byte)s}"], ((byte)s).ToString())).ToList());
        }
    }
}
