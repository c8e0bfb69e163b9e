using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FluentResults;
using Volo.Abp.Application.Dtos;

namespace Melteria.Ris.Reservation;

public interface IReservationAppService
{
    Task<Result<ReservationDto>> GetAsync(Guid id);

    Task<Result<ReservationDto>> GetByIdAsync(Guid id);

    Task<Result<PagedResultDto<ReservationDto>>> GetListAsync(ReservationGetListDto input);

    /// <summary>
    /// The patient's total due for the reservation's services, before down payments.
    /// </summary>
    Task<Result<decimal>> GetRemainingDueAsync(Guid id);

    /// <summary>
    /// The patient's reservations in the branch of the given one that are not yet checked in and
    /// billed, each with its service ids.
    /// </summary>
    Task<Result<Dictionary<Guid, List<Guid>>>> GetPatientReservedServicesInSameBranchIdsAsync(Guid patientId, Guid reservationId);
}
