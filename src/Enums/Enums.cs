/*
 * Enums shared by reservations, orders and studies; StudyStatus and ReservationStatusEnum are
 * stored as bytes.
 */
namespace Melteria.Ris.Enums;

public enum PaymentMethodEnum
{
    Cash,
    Visa,
    BankTransfer
}

public enum StudyStatus : byte
{
    Scheduled,
    InProgress,
    Completed,
    Delivered
}

public enum DeliveredToEnum
{
    Reception,
    Patient,
    Physician
}

public enum Priority
{
    Routine,
    Urgent,
    Stat
}

public enum PatientClassEnum
{
    Inpatient,
    Outpatient,
    Service
}

/// <summary>
/// In the order of a reservation's life; GetStatusClass colours 0 to 4.
/// </summary>
public enum ReservationStatusEnum : byte
{
    Reserved,
    Confirmed,
    Arrived,
    /// <summary>
    /// ReservationAppService treats statuses below this one as still open, so a member inserted
    /// before it changes that filter.
    /// </summary>
    CheckedInAndBilled,
    Cancelled
}

public enum CommissionType
{
    InHouseDoctor,
    ExternalDoctor
}

public enum ReservationDocumentType
{
    External,
    Internal
}
