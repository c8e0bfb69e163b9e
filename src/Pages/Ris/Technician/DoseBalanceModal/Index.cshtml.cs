/*
 * Loads a patient's details and the current calendar year's dose data for a modal: the dose
 * records, the total dose, totals per unit and the active dose units. Five service calls run one
 * after another, and a result is used only when it is non-null and successful, for each call that
 * returns a Result. Otherwise a property keeps its default: an empty list or dictionary, zero, or
 * an empty PatientDto. An exception stops the remaining calls and its message goes to
 * ErrorMessage. Whatever was loaded before the exception stays set.
 */
using Melteria.Ris.DoseUnit;
using Melteria.Ris.PatientDoseBalance;
using Melteria.UserManagement.Patient;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.RazorPages;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Melteria.Ris.Web.Pages.Ris.Technician.DoseBalanceModal;

public class IndexModel : RisPageModel
{
    private readonly IPatientDoseBalanceAppService _patientDoseBalanceAppService;
    private readonly IDoseUnitAppService _doseUnitAppService;
    private readonly IPatientAppService _patientAppService;

    /// <summary>
    /// SupportsGet lets model binding fill these from the query on GET, and OnGetAsync then sets
    /// them again from its parameters.
    /// </summary>
    [BindProperty(SupportsGet = true)]
    public string PatientName { get; set; } = string.Empty;

    [BindProperty(SupportsGet = true)]
    public Guid OrderId { get; set; }

    [BindProperty(SupportsGet = true)]
    public Guid PatientId { get; set; }

    public List<PatientDoseBalance.PatientDoseBalanceDto> DoseRecords { get; set; } = new();
    /// <summary>
    /// Zero either means no dose or a failed lookup, and the page cannot tell which.
    /// </summary>
    public decimal TotalDose { get; set; }
    public Dictionary<string, decimal> DoseTotalsByUnit { get; set; } = new();
    public List<DoseUnit.DoseUnitDto> DoseUnits { get; set; } = new();
    public int CurrentYear { get; set; }
    public UserManagement.Patient.PatientDto Patient { get; set; } = new();
    public string PatientWeight { get; set; } = string.Empty;
    /// <summary>
    /// Null unless a call in OnGetAsync threw.
    /// </summary>
    public string ErrorMessage { get; set; }

    public IndexModel(
        IPatientDoseBalanceAppService patientDoseBalanceAppService,
        IDoseUnitAppService doseUnitAppService,
        IPatientAppService patientAppService)
    {
        _patientDoseBalanceAppService = patientDoseBalanceAppService;
        _doseUnitAppService = doseUnitAppService;
        _patientAppService = patientAppService;
    }

    public async Task OnGetAsync(Guid orderId, Guid patientId, string patientName = "")
    {
        OrderId = orderId;
        PatientId = patientId;
        // A null name becomes empty, so the page never gets a null PatientName.
        PatientName = patientName ?? string.Empty;
        // The year comes from the server's local clock. A request made just after midnight on
        // January 1 therefore reads the new year, which still has few records.
        CurrentYear = DateTime.Now.Year;

        try
        {
            // Fetch patient details
            var patientResult = await _patientAppService.GetAsync(patientId);
            // The patient lookup may return null, as the patient service here does for an unknown
            // id. In that case Patient stays an empty PatientDto and PatientWeight stays empty.
            if (patientResult != null)
            {
                Patient = patientResult;
                PatientWeight = Patient?.Weight ?? string.Empty;
            }

            // Fetch patient-centric dose records for the year
            var doseRecordsResult = await _patientDoseBalanceAppService.GetPatientDoseBalancesByPatientIdAsync(patientId, CurrentYear);
            if (doseRecordsResult != null && doseRecordsResult.IsSuccess)
            {
                // A null Value or a null Items collection gives an empty list instead of null.
                DoseRecords = doseRecordsResult.Value?.Items?.ToList() ?? new List<PatientDoseBalance.PatientDoseBalanceDto>();
            }

            // Calculate total dose for the year
            var totalDoseResult = await _patientDoseBalanceAppService.GetTotalDoseForPatientInYearAsync(patientId, CurrentYear);
            if (totalDoseResult != null && totalDoseResult.IsSuccess)
            {
                TotalDose = totalDoseResult.Value;
            }

            // Calculate dose totals by unit
            var doseTotalsResult = await _patientDoseBalanceAppService.GetDoseTotalsByUnitForPatientInYearAsync(patientId, CurrentYear);
            if (doseTotalsResult != null && doseTotalsResult.IsSuccess)
            {
                // The keys are unit names and the values are the dose summed in that unit.
                DoseTotalsByUnit = doseTotalsResult.Value ?? new Dictionary<string, decimal>();
            }

            // Fetch active dose units
            var doseUnitsResult = await _doseUnitAppService.GetActiveListAsync();
            if (doseUnitsResult != null && doseUnitsResult.IsSuccess)
            {
                // These are active units only.
                DoseUnits = doseUnitsResult.Value ?? new List<DoseUnit.DoseUnitDto>();
            }
        }
        catch (Exception ex)
        {
            // The page shows the failure, so what was loaded before it is not taken as complete.
            ErrorMessage = ex.Message;
        }
    }
}
