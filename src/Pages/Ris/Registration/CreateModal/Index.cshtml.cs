/*
 * Prepares the create-order modal. It reads four on/off settings and one path setting. When
 * reservation ids are given, it takes the patient from the first one, then fetches the listed
 * reservations limited to the checked-in service ids and drops those already checked in and
 * billed. The services to order and the default visit details are then derived from what remains.
 * The provider, patient class and priority dropdowns are filled either way, and a setting decides
 * whether the order date is now or the requested one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Melteria.Masterdata;
using Melteria.Masterdata.Provider;
using Melteria.Ris.Enums;
using Melteria.Ris.Order;
using Melteria.Ris.Reservation;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Settings;

namespace Melteria.Ris.Web.Pages.Ris.Registration.CreateModal;

[Authorize]
public class IndexModel : RisPageModel
{
    private readonly IProviderAppService ProviderAppService;
    private readonly IReservationAppService ReservationAppService;
    private readonly ISettingProvider SettingProvider;

    public List<SelectListItem> ProvidersList { get; set; } = new()
    {
        new SelectListItem("Please Select", "")
    };

    public List<SelectListItem> PriorityList { get; set; } = new();

    [BindProperty(SupportsGet = true)]
    public string ReservationsIds { get; set; }

    [BindProperty(SupportsGet = true)]
    public string CheckInServicesIds { get; set; }

    [BindProperty(SupportsGet = true)]
    public DateTime? OrderDate { get; set; }

    public ReservationDto Reservation { get; set; }
    public List<ReservationServiceDto> ReservedServices { get; set; }
    public UpdateOrderVisitInfoDto OrderVisitInfoData { get; set; }

    public bool CanCreatePatient { get; set; }
    public bool EnforceReadingReferringPhysicianNote { get; set; }
    public bool EnforceUploadProviderDocument { get; set; }

    public string JsonReservations { get; set; }

    public string SrmBasePath { get; set; }
    public List<SelectListItem> PatientClassList { get; set; }

    public Guid? PatientId { get; set; }

    public IndexModel(
        IProviderAppService providerAppService,
        IReservationAppService reservationAppService,
        ISettingProvider settingProvider)
    {
        ProviderAppService = providerAppService;
        ReservationAppService = reservationAppService;
        SettingProvider = settingProvider;
    }

    public async Task OnGetAsync()
    {
        // CanCreatePatient
        var settingValue = await SettingProvider
            .GetOrNullAsync("Ris.CreatePatientInReservation");

        // An unset or unparsable setting counts as false; bool.TryParse accepts "true" in any
        // letter case. The two settings below follow the same rule.
        CanCreatePatient = bool.TryParse(settingValue, out var parsedValue) && parsedValue;

        // EnforceReadingReferringPhysicianNote
        var enforceRead = await SettingProvider
            .GetOrNullAsync("Ris.EnforceReadingReferringPhysicianNote");

        EnforceReadingReferringPhysicianNote =
            bool.TryParse(enforceRead, out var parsedEnforceRead) && parsedEnforceRead;

        // EnforceUploadProviderDocument
        var enforceUploadProviderDocument = await SettingProvider
            .GetOrNullAsync("Ris.EnforceUploadProviderDocument");

        EnforceUploadProviderDocument =
            bool.TryParse(enforceUploadProviderDocument, out var parsedEnforceUploadProviderDocument) && parsedEnforceUploadProviderDocument;

        // Without reservation ids, PatientId, Reservation, ReservedServices, OrderVisitInfoData
        // and JsonReservations all stay null.
        if (ReservationsIds != null)
        {
            // Only the first id in the list decides the patient: for "A,B" the patient of
            // reservation A is used.
            var firstReservationGuid = ReservationsIds
                .Split(",", StringSplitOptions.RemoveEmptyEntries)
                .Select(x => Guid.Parse(x))
                .First();    
            var reservation = await ReservationAppService
                .GetAsync(firstReservationGuid);
           
            PatientId = reservation.Value.Patient.Id;
          // Ids are trimmed and any that are not Guids are skipped, so "A, x ,B" yields A and B;
          // the service ids below are parsed the same way.
          var reservationGuidList = ReservationsIds.Split(',', StringSplitOptions.RemoveEmptyEntries)
            .Where(id => Guid.TryParse(id.Trim(), out _))
            .Select(id => Guid.Parse(id.Trim()))
            .ToList();

            var checkInServicesIds = CheckInServicesIds.Split(',', StringSplitOptions.RemoveEmptyEntries)
            .Where(id => Guid.TryParse(id.Trim(), out _))
            .Select(id => Guid.Parse(id.Trim()))
            .ToList();

            // The reservation service receives both id lists, and its result is narrowed further
            // below.
            var allReservations = (await ReservationAppService.GetListAsync(new ReservationGetListDto
            {
                Ids = reservationGuidList,
                ServiceIds = checkInServicesIds
            })).Value.Items;

           // Keeps reservations whose status comes before CheckedInAndBilled in the enum's order.
           var reservations = allReservations
                .Where(r => r.Status < ReservationStatusEnum.CheckedInAndBilled)
                .ToList();

            // Serialized with default System.Text.Json options, so property names keep their C#
            // casing.
            JsonReservations = JsonSerializer.Serialize(reservations);
            // Null when every listed reservation was filtered out; otherwise the order defaults
            // below come from this first remaining reservation.
            Reservation = reservations.FirstOrDefault();
            // Gathers services across all remaining reservations, keeping only the requested
            // service ids and removing duplicates by service. If two reservations both hold
            // service S, only the first one's S entry stays.
            ReservedServices = reservations
                .SelectMany(r => r.Services)
                .Where(s => checkInServicesIds.Contains(s.ServiceId))
                .DistinctBy(s => s.ServiceId)
                .ToList();

            // Diagnosis and Comments both start from the reservation's Comment, and each is empty
            // when there is none. With no referring physician, the value holds Guid.Empty and an
            // empty name.
            OrderVisitInfoData = new UpdateOrderVisitInfoDto
            {
                Priority = Priority.Routine,
                PatientClass = PatientClassEnum.Service,
                Diagnosis = Reservation?.Comment ?? string.Empty,
                Comments = Reservation?.Comment ?? string.Empty,
                ClinicalNotes = Reservation?.DoctorComments ?? string.Empty,
                ReferringPhysician = Reservation?.ReferringPhysician != null ?
                new OrderValueObjectDto(Reservation.ReferringPhysician.Id, Reservation.ReferringPhysician.Name) :
                new OrderValueObjectDto(Guid.Empty, string.Empty)
            };
        }

        var providers = await ProviderAppService.GetProvidersSelectTwoListAsync();

        // Appended after the "Please Select" entry, whose empty value stands for no choice.
        ProvidersList.AddRange(providers.Value
            .Select(x => new SelectListItem(x.Text, x.Id.ToString()))
            .ToList());

        // Texts come from keys "PatientClass:" plus the member name, and Inpatient is the
        // preselected item.
        PatientClassList = Enums.EnumExtensions.ToLocalizedSelectList<PatientClassEnum>(
            PatientClassEnum.Inpatient,
            L,
            "PatientClass:"
        );
        // Same pattern with the "Priority:" prefix; Stat is preselected.
        PriorityList = Enums.EnumExtensions.ToLocalizedSelectList<Priority>(
            Priority.Stat,
            L,
            "Priority:");
        var creatingOrder = await SettingProvider
            .GetOrNullAsync("Ris.CreatingOrderAlwaysDateTimeNow");

        var dateTimeNow = bool.TryParse(creatingOrder, out var parsedCreatingOrder) && parsedCreatingOrder;

        // With the setting on, the date is the current local time. Otherwise the requested date is
        // converted to local time, and null stays null.
        OrderDate = dateTimeNow ? DateTime.Now.ToLocalTime() : OrderDate?.ToLocalTime();

        var srmBasePath = await SettingProvider.GetOrNullAsync("Management.SrmPathBase");
        // Falls back to "/srm/" and gains a trailing slash if it lacks one, so "/srm" becomes
        // "/srm/".
        SrmBasePath = (srmBasePath ?? "/srm/").EnsureEndsWith('/');

    }
}
