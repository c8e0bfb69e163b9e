using System;
using System.Collections.Generic;
using Melteria.Ris.Enums;
using Melteria.Ris.Web.Pages;
using Melteria.UserManagement.Patient;
using Microsoft.AspNetCore.Mvc;

namespace Melteria.Shared.Web.Pages.Ris.Reservation.EditModal;

/// <summary>
/// The reservation edit dialog: the reservation, its patient and its documents.
/// </summary>
public class ReservationEditModalModel : RisPageModel
{
    [BindProperty(SupportsGet = true)]
    public Guid ReservationId { get; set; }

    public Guid PatientId { get; set; }
    public bool IsActive { get; set; }
    public string PlatformUniqueId { get; set; }
    public string Password { get; set; }
    public string Notes { get; set; }
    public string BranchName { get; set; }
    public Guid BranchId { get; set; }
    public DateTime ReservationDate { get; set; }
    public string FirstName { get; set; }
    public string MiddleName { get; set; }
    public string LastName { get; set; }
    public string SecondaryLanguageName { get; set; }
    public Guid? NationalityId { get; set; }
    public Guid? IdentityTypeId { get; set; }
    public string IdentityTypeValue { get; set; }
    public DateTime? DateOfBirth { get; set; }
    public int Age { get; set; }
    public string Height { get; set; }
    public string Weight { get; set; }
    public List<ReservationEditContactDto> Contacts { get; set; } = new();
    public List<ReservationDocumentDto> Documents { get; set; } = new();
    public string PlatformComment { get; set; }
    public bool AllCoveragesApproved { get; set; }
    public Guid? NewDocumentId { get; set; }
    public string Review { get; set; }
    public string Comment { get; set; }
}

public class ReservationEditContactDto
{
    public ContactInfo ContactTypeId { get; set; }
    public string ContactValue { get; set; }
}

public class ReservationDocumentDto
{
    public Guid Id { get; set; }
    public ReservationDocumentType DocumentType { get; set; }
    public int Priority { get; set; }
    public string Text { get; set; }
    public string CoveragePlanName { get; set; }
    public string Category { get; set; }
    public string Review { get; set; }
    public string DocumentUrl { get; set; }
}
