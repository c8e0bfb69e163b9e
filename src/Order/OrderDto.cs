/*
 * Data shapes for orders. An order carries the editable visit fields through its base
 * UpdateOrderVisitInfoDto. Its refunds sit in a list that starts empty, which
 * OrderRefundAppService relies on when it sums them against PaidAmount.
 */
using System;
using System.Collections.Generic;
using Melteria.Ris.Enums;

namespace Melteria.Ris.Order;

/// <summary>
/// An order: its visit fields, its patient, and what was paid and refunded on it.
/// </summary>
public class OrderDto : UpdateOrderVisitInfoDto
{
    public Guid Id { get; set; }
    public OrderPatientDto Patient { get; set; }
    public decimal PaidAmount { get; set; }
    public List<OrderRefundDto> Refunds { get; set; } = new();
}

public class OrderRefundDto
{
    public decimal Amount { get; set; }
    /// <summary>
    /// Free text here, not PaymentMethodEnum; RefundAsync copies it unchanged from the request.
    /// </summary>
    public string PaymentMethod { get; set; }
    public Guid RefundReasonId { get; set; }
    public string RefundReason { get; set; }
    public string Comment { get; set; }
    public DateTime CreationTime { get; set; }
}

public class OrderPatientDto
{
    public string Name { get; set; }
    public string Code { get; set; }
}

public class OrderValueObjectDto
{
    public Guid Id { get; set; }
    public string Name { get; set; }

    public OrderValueObjectDto(Guid id, string name)
    {
        Id = id;
        Name = name;
    }
}

public class UpdateOrderVisitInfoDto
{
    public Priority Priority { get; set; }
    public PatientClassEnum PatientClass { get; set; }
    public string Comments { get; set; }
    public string Diagnosis { get; set; }
    public string ClinicalNotes { get; set; }
    /// <summary>
    /// The referring physician is held as an id and name pair.
    /// </summary>
    public OrderValueObjectDto ReferringPhysician { get; set; }
}

/// <summary>
/// RefundAsync copies each of these fields into a new OrderRefundDto and sets the creation time
/// itself.
/// </summary>
public class RefundOrderRequest
{
    public Guid OrderId { get; set; }
    public decimal Amount { get; set; }
    public string PaymentMethod { get; set; }
    public Guid RefundReasonId { get; set; }
    public string RefundReason { get; set; }
    public string Comment { get; set; }
}
