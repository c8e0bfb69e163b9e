using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FluentResults;
using Volo.Abp.Application.Dtos;

namespace Melteria.Ris.PatientDoseBalance;

/// <summary>
/// A patient's dose records, by calendar year.
/// </summary>
public interface IPatientDoseBalanceAppService
{
    Task<Result<PagedResultDto<PatientDoseBalanceDto>>> GetPatientDoseBalancesByPatientIdAsync(Guid patientId, int year);

    Task<Result<decimal>> GetTotalDoseForPatientInYearAsync(Guid patientId, int year);

    /// <summary>
    /// Unit name to the summed dose in that unit.
    /// </summary>
    Task<Result<Dictionary<string, decimal>>> GetDoseTotalsByUnitForPatientInYearAsync(Guid patientId, int year);
}

public class PatientDoseBalanceDto
{
    public Guid PatientId { get; set; }
    public DateTime Date { get; set; }
    public decimal Dose { get; set; }
    public string UnitName { get; set; }
}
