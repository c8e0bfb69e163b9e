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

namespace Melteria.Masterdata.LocalUser
{
    public interface ILocalUserLookupAppService
    {
        Task<Result<List<SelectTwoDto>>> GetResponsibleSalesSelectTwoListAsync();
    }
}
