/*
 * Answers a patient's dose questions for one calendar year. All three methods share InYear, which
 * keeps the store's dose records that match the patient and whose Date falls in that year.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FluentResults;
using Melteria.Ris.Data;
using Volo.Abp.Application.Dtos;

namespace Melteria.Ris.PatientDoseBalance;

public class PatientDoseBalanceAppService : IPatientDoseBalanceAppService
{
    private readonly RisDataStore _store;

    public PatientDoseBalanceAppService(RisDataStore store)
    {
        _store = store;
    }

    /// <summary>
    /// All matching records come back in one PagedResultDto, without paging.
    /// </summary>
    public Task<Result<PagedResultDto<PatientDoseBalanceDto>>> GetPatientDoseBalancesByPatientIdAsync(Guid patientId, int year)
    {
        var records = InYear(patientId, year);
        return Task.FromResult(Result.Ok(new PagedResultDto<PatientDoseBalanceDto>(records)));
    }

    public Task<Result<decimal>> GetTotalDoseForPatientInYearAsync(Guid patientId, int year) =>
        Task.FromResult(Result.Ok(InYear(patientId, year).Sum(r => r.Dose)));

    /// <summary>
    /// Records of 2 and 3 in unit A and 5 in unit B give A 5 and B 5; a null UnitName makes
    /// ToDictionary throw.
    /// </summary>
    public Task<Result<Dictionary<string, decimal>>> GetDoseTotalsByUnitForPatientInYearAsync(Guid patientId, int year) =>
        Task.FromResult(Result.Ok(InYear(patientId, year).GroupBy(r => r.UnitName).ToDictionary(g => g.Key, g => g.Sum(r => r.Dose))));

    private List<PatientDoseBalanceDto> InYear(Guid patientId, int year) =>
        _store.Read().DoseBalances.Where(r => r.PatientId == patientId && r.Date.Year == year).ToList();
}
