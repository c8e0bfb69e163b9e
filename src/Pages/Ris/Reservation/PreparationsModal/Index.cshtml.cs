/*
 * Takes a comma-separated list of service ids from the query, fetches the preparation instructions
 * for those services, and splits each service's instruction text into display lines. A missing or
 * empty id string, or one holding only blank entries, never reaches the service and gives an empty
 * list. Any exception while parsing or fetching is swallowed and also leaves an empty list. So the
 * view always receives a non-null ServicePreparations.
 */
using Melteria.Masterdata.Service;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.RazorPages;
using Microsoft.Extensions.Localization;
using Melteria.Ris.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Melteria.Ris.Web.Pages.Ris.Reservation.PreparationsModal
{
    [Authorize]
    public class IndexModel : RisPageModel
    {
        private readonly IServiceServiceAppService _serviceAppService;
        private readonly IStringLocalizer<RisResource> _localizer;

        [BindProperty(SupportsGet = true)]
        public string ServiceIds { get; set; } // Comma-separated string

        public List<ServicePreparationViewModel> ServicePreparations { get; set; }

        public IndexModel(IServiceServiceAppService serviceAppService, IStringLocalizer<RisResource> localizer)
        {
            _serviceAppService = serviceAppService;
            _localizer = localizer;
        }

        public async Task OnGetAsync()
        {
            // Set up front so that every path which skips the fetch still leaves an empty list
            // rather than null.
            ServicePreparations = new List<ServicePreparationViewModel>();
            
            if (!string.IsNullOrEmpty(ServiceIds))
            {
                try
                {
                    // With "a, ,b", the blank middle entry is dropped and the others are trimmed
                    // before parsing. A single malformed id makes Guid.Parse throw, and the catch
                    // below empties the whole result.
                    var serviceIdList = ServiceIds
                        .Split(',', StringSplitOptions.None)
                        .Where(s => !string.IsNullOrWhiteSpace(s))
                        .Select(s => System.Guid.Parse(s.Trim()))
                        .ToList();

                    if (serviceIdList.Any())
                    {
                        var result = await _serviceAppService.GetPreparationsByServiceIdsAsync(serviceIdList);
                        // A failed result or a null value keeps the empty list set above.
                        if (result.IsSuccess && result.Value != null)
                        {
                            // Preparation text is split on CR and LF separately. For
                            // "Fast\r\n\r\nNo water", RemoveEmptyEntries drops the empty pieces
                            // between the line breaks, and the filter removes whitespace-only
                            // pieces, giving ["Fast", "No water"].
                            ServicePreparations = result.Value.Select(dto => new ServicePreparationViewModel
                            {
                                ServiceId = dto.ServiceId,
                                ServiceName = dto.ServiceName,
                                Preparations = string.IsNullOrWhiteSpace(dto.Preparation) 
                                    ? new List<string>() 
                                    : dto.Preparation
                                        .Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries)
                                        .Select(p => p.Trim())
                                        .Where(p => !string.IsNullOrWhiteSpace(p))
                                        .ToList()
                            }).ToList();
                        }
                    }
                }
                catch (Exception)
                {
                    // Catches any exception, including FormatException from a bad id, so the modal
                    // renders with no preparations instead of an error.
                    ServicePreparations = new List<ServicePreparationViewModel>();
                }
            }
        }
    }

    /// <summary>
    /// One row per service returned by the preparations lookup.
    /// </summary>
    public class ServicePreparationViewModel
    {
        public System.Guid ServiceId { get; set; }
        public string ServiceName { get; set; } = null!;
        /// <summary>
        /// One entry per non-blank, trimmed line of the service's preparation text. It is empty
        /// when that text is blank.
        /// </summary>
        public List<string> Preparations { get; set; }
    }
}
