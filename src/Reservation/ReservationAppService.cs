/*
 * Reads reservations from the shared RisDataStore and wraps the answers in FluentResults. A
 * missing id gives a failed result, which GetRemainingDueAsync and the branch query pass on
 * unchanged through Map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FluentResults;
using Melteria.Ris.Data;
using Melteria.Ris.Enums;
using Volo.Abp.Application.Dtos;

namespace Melteria.Ris.Reservation;

public class ReservationAppService : IReservationAppService
{
    private readonly RisDataStore _store;

    public ReservationAppService(RisDataStore store)
    {
        _store = store;
    }

    public Task<Result<ReservationDto>> GetAsync(Guid id)
    {
        var reservation = _store.Read().Reservations.FirstOrDefault(r => r.Id == id);
        return Task.FromResult(reservation == null ? Result.Fail<ReservationDto>($"Reservation {id} not found") : Result.Ok(reservation));
    }

    public Task<Result<ReservationDto>> GetByIdAsync(Guid id) => GetAsync(id);

    public Task<Result<PagedResultDto<ReservationDto>>> GetListAsync(ReservationGetListDto input)
    {
        // A reservation appears only if Ids contains it, so an empty Ids gives an empty list; an
        // empty ServiceIds instead turns the service filter off.
        var reservations = _store.Read().Reservations
            .Where(r => input.Ids.Contains(r.Id))
            .Where(r => input.ServiceIds.Count == 0 || r.Services.Any(s => input.ServiceIds.Contains(s.ServiceId)))
            .ToList();
        return Task.FromResult(Result.Ok(new PagedResultDto<ReservationDto>(reservations)));
    }

    /// <summary>
    /// Sums PatientPrice over every service, whatever its status and ignoring downpayments: prices
    /// 40 and 60 give 100.
    /// </summary>
    public async Task<Result<decimal>> GetRemainingDueAsync(Guid id) =>
        (await GetAsync(id)).Map(r => r.Services.Sum(s => s.PatientPrice));

    public async Task<Result<Dictionary<Guid, List<Guid>>>> GetPatientReservedServicesInSameBranchIdsAsync(Guid patientId, Guid reservationId)
    {
        var reservations = _store.Read().Reservations;
        // Keeps the patient's Reserved, Confirmed or Arrived reservations in the given
        // reservation's branch, the given one included if it matches. Two missing branches compare
        // equal.
        return (await GetAsync(reservationId)).Map(given => reservations
            .Where(r => r.Patient.Id == patientId && r.Branch?.Id == given.Branch?.Id)
            .Where(r => r.Status < ReservationStatusEnum.CheckedInAndBilled)
            .ToDictionary(r => r.Id, r => r.Services.Select(s => s.ServiceId).ToList()));
    }
}
