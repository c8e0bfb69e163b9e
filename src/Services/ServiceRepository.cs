/*
 * Lists services exactly as the shared RisDataStore's Read returns them, with no filtering,
 * ordering or copying in this class.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Melteria.Ris.Data;

namespace Melteria.Ris.Services;

public class ServiceRepository : IServiceRepository
{
    private readonly RisDataStore _store;

    public ServiceRepository(RisDataStore store)
    {
        _store = store;
    }

    public Task<List<Service>> GetListAsync() => Task.FromResult(_store.Read().Services);
}
