using System;
using System.Linq;
using System.Threading.Tasks;
using FluentResults;
using Melteria.Ris.Data;

namespace Melteria.Ris.OrderService;

public class OrderServiceAppService : IOrderServiceAppService
{
    private readonly RisDataStore _store;

    public OrderServiceAppService(RisDataStore store)
    {
        _store = store;
    }

    /// <summary>
    /// The entry of the order service; a study UID or accession number, where given, must match too.
    /// </summary>
    public Task<Result<WorkListDirDto>> GetWorkListAsync(Guid orderServiceId, string studyUid, string accessionNumber)
    {
        var entry = _store.Read().WorkList.FirstOrDefault(w => w.OrderServiceId == orderServiceId
            && (string.IsNullOrEmpty(studyUid) || w.StudyUid == studyUid)
            && (string.IsNullOrEmpty(accessionNumber) || w.AccessionNumber == accessionNumber));
        return Task.FromResult(entry == null ? Result.Fail<WorkListDirDto>($"No work list entry for order service {orderServiceId}") : Result.Ok(entry));
    }
}
