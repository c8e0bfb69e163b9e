/*
 * Contract for fetching the worklist entry of one order service, keyed by its id, study UID and
 * accession number, together with where its result was delivered.
 */
using System;
using System.Threading.Tasks;
using FluentResults;
using Melteria.Ris.Enums;

namespace Melteria.Ris.OrderService;

public interface IOrderServiceAppService
{
    Task<Result<WorkListDirDto>> GetWorkListAsync(Guid orderServiceId, string studyUid, string accessionNumber);
}

public class WorkListDirDto
{
    public Guid OrderServiceId { get; set; }
    public string StudyUid { get; set; }
    public string AccessionNumber { get; set; }
    public DeliveredToEnum DeliveredTo { get; set; }
}
