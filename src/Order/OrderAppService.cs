/*
 * Order lookups and refunds over the shared RisDataStore. OrderAppService returns an order by id,
 * or a failed result naming the id. OrderRefundAppService computes what is still refundable as the
 * paid amount minus all recorded refunds, and appends a refund only when its amount fits within
 * that.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using FluentResults;
using Melteria.Ris.Data;
using Volo.Abp;

namespace Melteria.Ris.Order;

public class OrderAppService : IOrderAppService
{
    private readonly RisDataStore _store;

    public OrderAppService(RisDataStore store)
    {
        _store = store;
    }

    public Task<Result<OrderDto>> GetAsync(Guid id)
    {
        var order = _store.Read().Orders.FirstOrDefault(o => o.Id == id);
        return Task.FromResult(order == null ? Result.Fail<OrderDto>($"Order {id} not found") : Result.Ok(order));
    }
}

public class OrderRefundAppService : IOrderRefundAppService
{
    private readonly RisDataStore _store;

    public OrderRefundAppService(RisDataStore store)
    {
        _store = store;
    }

    /// <summary>
    /// An unknown order id sums over nothing and gives 0. Paid 100 with refunds of 30 and 20 gives
    /// 50.
    /// </summary>
    public Task<decimal> GetRefundableAmountAsync(Guid orderId) =>
        Task.FromResult(_store.Read().Orders.Where(o => o.Id == orderId).Sum(Refundable));

    public Task RefundAsync(RefundOrderRequest request)
    {
        _store.Update(data =>
        {
            var order = data.Orders.FirstOrDefault(o => o.Id == request.OrderId)
                ?? throw new UserFriendlyException($"Order {request.OrderId} not found");
            // The check and the append run in the same Update callback. An amount equal to the
            // refundable total passes and leaves 0. A missing order or a larger amount throws a
            // UserFriendlyException before anything is added.
            if (request.Amount > Refundable(order))
            {
                throw new UserFriendlyException($"The refund of {request.Amount} exceeds the refundable amount of {Refundable(order)}");
            }

            order.Refunds.Add(new OrderRefundDto
            {
                Amount = request.Amount,
                PaymentMethod = request.PaymentMethod,
                RefundReasonId = request.RefundReasonId,
                RefundReason = request.RefundReason,
                Comment = request.Comment,
                CreationTime = DateTime.Now
            });
        });
        return Task.CompletedTask;
    }

    private static decimal Refundable(OrderDto order) => order.PaidAmount - order.Refunds.Sum(r => r.Amount);
}
