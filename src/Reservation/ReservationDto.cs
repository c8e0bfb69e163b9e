/*
 * Data shapes for a reservation and its parts: patient, branch, referring physician, cancellation
 * reason, services and documents, with both lists starting empty.
 */
using System;
using System.Collections.Generic;
using Melteria.Ris.Enums;

namespace Melteria.Ris.Reservation;

public class ReservationDto
{
    public Guid Id { get; set; }
    public ReservationPatientDto Patient { get; set; }
    public ReservationBranchDto Branch { get; set; }
    /// <summary>
    /// ReservationAppService compares this by its numeric order, so only statuses below
    /// CheckedInAndBilled count as still reserved.
    /// </summary>
    public ReservationStatusEnum Status { get; set; }
    public DateTime ReservationDate { get; set; }
    /// <summary>
    /// Summed by PatientPrice for the remaining due, and searched by ServiceId in the list and
    /// branch queries.
    /// </summary>
    public List<ReservationServiceDto> Services { get; set; } = new();
    public string Comment { get; set; }
    public string DoctorComments { get; set; }
    public ReservationReferringPhysicianDto ReferringPhysician { get; set; }
    public bool VipPatient { get; set; }
    public decimal TotalDownpayment { get; set; }
    public decimal TotalDownpaymentRefunded { get; set; }
    public DateTime CreationDate { get; set; }
    public string CreatedBy { get; set; }
    public DateTime? ModifiedDate { get; set; }
    public string ModifiedBy { get; set; }
    public ReservationCancellationReasonDto CancellationReason { get; set; }
    public bool AllCoveragesApproved { get; set; }
    public List<ReservationDocumentDto> Documents { get; set; } = new();
}

public class ReservationPatientDto
{
    public Guid Id { get; set; }
    public string Name { get; set; }
    public string Code { get; set; }
}

public class ReservationBranchDto
{
    public Guid Id { get; set; }
    public string Name { get; set; }
}

public class ReservationReferringPhysicianDto
{
    public Guid Id { get; set; }
    public string Name { get; set; }
}

public class ReservationCancellationReasonDto
{
    public string ReasonText { get; set; }
    public string Comment { get; set; }
}

public class ReservationServiceDto
{
    public Guid ServiceId { get; set; }
    public string ServiceName { get; set; }
    public decimal PatientPrice { get; set; }
    /// <summary>
    /// Each service carries its own status, separate from the reservation's; the shown queries
    /// filter on the reservation's status.
    /// </summary>
    public ReservationStatusEnum Status { get; set; }
    public string RoomName { get; set; }
    public string ProviderName { get; set; }
    public string PerformingPhysicianName { get; set; }
    public int TimeConsumed { get; set; }
}

public class ReservationGetListDto
{
    /// <summary>
    /// Unlike ServiceIds, an empty list here matches nothing in GetListAsync, because a reservation
    /// must be listed by id; an empty ServiceIds means no service filter.
    /// </summary>
    public List<Guid> Ids { get; set; } = new();
    public List<Guid> ServiceIds { get; set; } = new();
}

public class ReservationDocumentDto
{
    public Guid Id { get; set; }
    public ReservationDocumentType DocumentType { get; set; }
    /// <summary>
    /// A plain number, unrelated to the Priority enum used by orders.
    /// </summary>
    public int Priority { get; set; }
    public string Text { get; set; }
    public string CoveragePlanName { get; set; }
    public string Category { get; set; }
    public string Review { get; set; }
    public string DocumentUrl { get; set; }
}
