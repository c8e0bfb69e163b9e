/*
 * Returns the dose units marked IsActive from the shared RisDataStore as an always successful
 * result, completed synchronously; inactive units are left out.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FluentResults;
using Melteria.Ris.Data;

namespace Melteria.Ris.DoseUnit;

public class DoseUnitAppService : IDoseUnitAppService
{
    private readonly RisDataStore _store;

    public DoseUnitAppService(RisDataStore store)
    {
        _store = store;
    }

    public Task<Result<List<DoseUnitDto>>> GetActiveListAsync() =>
        Task.FromResult(Result.Ok(_store.Read().DoseUnits.Where(u => u.IsActive).ToList()));
}
