// Stand-in for the masterdata service of the system (Melteria.Masterdata): the select lists and records
// that the RIS pages ask of it.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FluentResults;
using Melteria.Masterdata.PagedResultToSelectTwo;

namespace Melteria.Masterdata.PagedResultToSelectTwo
{
    public class SelectTwoDto
    {
        public Guid Id { get; set; }
        public string Text { get; set; }
    }
}

namespace Melteria.Masterdata.Branch
{
    public interface IBranchAppService
    {
        Task<Result<List<SelectTwoDto>>> GetBranchesSelectTwoListAsync();
    }
}

namespace Melteria.Masterdata.Room
{
    public interface IRoomAppService
    {
        Task<Result<List<SelectTwoDto>>> GetRoomsSelectTwoListAsync();

        Task<Result<List<RoomDto>>> GetRoomsSelectTwoListWithBranchIdAsync();
    }

    public class RoomDto
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public Guid? BranchId { get; set; }
    }
}

namespace Melteria.Masterdata.Modality
{
    public interface IModalityAppService
    {
        Task<Result<List<SelectTwoDto>>> GetModalitiesSelectTwoListAsync();
    }
}

namespace Melteria.Masterdata.Provider
{
    public interface IProviderAppService
    {
        Task<Result<List<SelectTwoDto>>> GetProvidersSelectTwoListAsync();
    }
}

namespace Melteria.Masterdata.Service
{
    public interface IServiceServiceAppService
    {
        Task<Result<List<SelectTwoDto>>> GetServicesSelectTwoListAsync();

        Task<Result<List<ServicePreparationDto>>> GetPreparationsByServiceIdsAsync(List<Guid> serviceIds);
    }

    public class ServicePreparationDto
    {
        public Guid ServiceId { get; set; }
        public string ServiceName { get; set; }
        public string Preparation { get; set; }
    }
}

namespace Melteria.Masterdata.RefundReason
{
    public interface IRefundReasonAppService
    {
        Task<List<SelectTwoDto>> GetSelectTwoListAsync();
    }
}

namespace Melteria.Masterdata.DiscountReason
{
    public interface IDiscountReasonAppService
    {
        Task<Result<List<SelectTwoDto>>> GetDiscountReasonsSelectTwoListAsync();
    }
}

namespace Melteria.Masterdata.PerformingPhysician
{
    public interface IPerformingPhysicianAppService
    {
        Task<Result<List<SelectTwoDto>>> GetPerformingPhysiciansSelectTwoListAsync();
    }
}

namespace Melteria.Masterdata.LocalUser
{
    public interface ILocalUserLookupAppService
    {
        Task<Result<List<SelectTwoDto>>> GetResponsibleSalesSelectTwoListAsync();
    }
}

namespace Melteria.Stubs
{
    using System.Linq;
    using Melteria.Masterdata.Branch;
    using Melteria.Masterdata.DiscountReason;
    using Melteria.Masterdata.LocalUser;
    using Melteria.Masterdata.Modality;
    using Melteria.Masterdata.PerformingPhysician;
    using Melteria.Masterdata.Provider;
    using Melteria.Masterdata.RefundReason;
    using Melteria.Masterdata.Room;
    using Melteria.Masterdata.Service;

    public class StubMasterdataService : IBranchAppService, IRoomAppService, IModalityAppService,
        IProviderAppService, IServiceServiceAppService, IRefundReasonAppService, ILocalUserLookupAppService, IDiscountReasonAppService, IPerformingPhysicianAppService
    {
        private readonly StubDataStore _store;

        public StubMasterdataService(StubDataStore store)
        {
            _store = store;
        }

        public Task<Result<List<SelectTwoDto>>> GetBranchesSelectTwoListAsync() => SelectTwo(_store.Read().Branches);

        public Task<Result<List<SelectTwoDto>>> GetRoomsSelectTwoListAsync() =>
            SelectTwo(_store.Read().Rooms.Select(r => new StubRecord { Id = r.Id, Name = r.Name }));

        public Task<Result<List<RoomDto>>> GetRoomsSelectTwoListWithBranchIdAsync() => Task.FromResult(Result.Ok(_store.Read().Rooms));

        public Task<Result<List<SelectTwoDto>>> GetModalitiesSelectTwoListAsync() => SelectTwo(_store.Read().Modalities);

        public Task<Result<List<SelectTwoDto>>> GetProvidersSelectTwoListAsync() => SelectTwo(_store.Read().Providers);

        public Task<Result<List<SelectTwoDto>>> GetServicesSelectTwoListAsync() => SelectTwo(_store.Read().Services);

        public Task<Result<List<ServicePreparationDto>>> GetPreparationsByServiceIdsAsync(List<Guid> serviceIds) =>
            Task.FromResult(Result.Ok(_store.Read().Services.Where(s => serviceIds.Contains(s.Id))
                .Select(s => new ServicePreparationDto { ServiceId = s.Id, ServiceName = s.Name, Preparation = s.Preparation })
                .ToList()));

        public async Task<List<SelectTwoDto>> GetSelectTwoListAsync() => (await SelectTwo(_store.Read().RefundReasons)).Value;

        public Task<Result<List<SelectTwoDto>>> GetResponsibleSalesSelectTwoListAsync() =>
            SelectTwo(_store.Read().Users.Where(u => u.ResponsibleSales).Select(u => new StubRecord { Id = u.Id, Name = u.Name }));

        public Task<Result<List<SelectTwoDto>>> GetDiscountReasonsSelectTwoListAsync() => SelectTwo(_store.Read().DiscountReasons);

        public Task<Result<List<SelectTwoDto>>> GetPerformingPhysiciansSelectTwoListAsync() => SelectTwo(_store.Read().PerformingPhysicians);

        private static Task<Result<List<SelectTwoDto>>> SelectTwo(IEnumerable<StubRecord> records) =>
            Task.FromResult(Result.Ok(records.Select(r => new SelectTwoDto { Id = r.Id, Text = r.Name }).ToList()));
    }
}
