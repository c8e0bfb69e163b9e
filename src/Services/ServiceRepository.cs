using System.Collections.Generic;
using System.Threading.Tasks;
using Melteria.Ris.Data;

namespace Melteria.Ris.Services;

public class ServiceRepository(RisDataStore store) : IServiceRepository
{
    public Task<List<Service>> GetListAsync() => Task.FromResult(store.Read().Services);
}
