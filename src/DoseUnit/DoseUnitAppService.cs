using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FluentResults;
using Melteria.Ris.Data;

namespace Melteria.Ris.DoseUnit;

public class DoseUnitAppService(RisDataStore store) : IDoseUnitAppService
{
    public Task<Result<List<DoseUnitDto>>> GetActiveListAsync() =>
        Task.FromResult(Result.Ok(store.Read().DoseUnits.Where(u => u.IsActive).ToList()));
}
