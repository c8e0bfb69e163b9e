using System;
using System.Threading.Tasks;
using FluentResults;

namespace Melteria.Ris.Order;

public interface IOrderAppService
{
    Task<Result<OrderDto>> GetAsync(Guid id);
}

public interface IOrderRefundAppService
{
    /// <summary>
    /// Records the refund; throws with a message the page shows when it is refused.
    /// </summary>
    Task RefundAsync(RefundOrderRequest request);

    /// <summary>
    /// What was paid on the order less what was refunded on it.
    /// </summary>
    Task<decimal> GetRefundableAmountAsync(Guid orderId);
}
