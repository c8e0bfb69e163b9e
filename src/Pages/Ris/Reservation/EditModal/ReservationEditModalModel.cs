/*
 * Page model of the reservation edit dialog. OnGetAsync fills its properties in two steps: first
 * from the reservation found by ReservationId, then from that reservation's patient. The patient's
 * contacts are mapped to ReservationEditContactDto. Both app services are resolved lazily when
 * first used. Only ReservationId is bound from the request; the other properties are filled here
 * for the view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melteria.Ris.Reservation;
using Melteria.Ris.Web.Pages;
using Melteria.UserManagement.Patient;
using Microsoft.AspNetCore.Mvc;

namespace Melteria.Shared.Web.Pages.Ris.Reservation.EditModal;

/// <summary>
/// The reservation edit dialog: the reservation, its patient and its documents.
/// </summary>
public class ReservationEditModalModel : RisPageModel
{
    protected IReservationAppService ReservationAppService => LazyServiceProvider.LazyGetRequiredService<IReservationAppService>();
    protected IPatientAppService PatientAppService => LazyServiceProvider.LazyGetRequiredService<IPatientAppService>();

    /// <summary>
    /// SupportsGet lets the id bind on GET requests, which model binding otherwise skips for bound
    /// properties.
    /// </summary>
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
    /// <summary>
    /// OnGetAsync never sets this, Review or Comment, so they keep their defaults on GET.
    /// </summary>
    public Guid? NewDocumentId { get; set; }
    public string Review { get; set; }
    public string Comment { get; set; }

    /// <summary>
    /// Loads the reservation and its patient; an unknown reservation answers 404.
    /// </summary>
    public virtual async Task<IActionResult> OnGetAsync()
    {
        var result = await ReservationAppService.GetAsync(ReservationId);
        if (result.IsFailed)
        {
            return NotFound();
        }

        var reservation = result.Value;
        BranchId = reservation.Branch.Id;
        BranchName = reservation.Branch.Name;
        ReservationDate = reservation.ReservationDate;
        PlatformComment = reservation.Comment;
        AllCoveragesApproved = reservation.AllCoveragesApproved;
        // The list is assigned, not copied, so the page and the DTO share it.
        Documents = reservation.Documents;
        PatientId = reservation.Patient.Id;

        var patient = await PatientAppService.GetAsync(PatientId);
        // A missing patient still renders the page. The reservation fields are filled and every
        // patient field keeps its default, such as Age 0 and no contacts.
        if (patient == null)
        {
            return Page();
        }

        IsActive = patient.IsActive;
        PlatformUniqueId = patient.PlatformUniqueId;
        Password = patient.Password;
        Notes = patient.Notes;
        FirstName = patient.FirstName;
        MiddleName = patient.MiddleName;
        LastName = patient.LastName;
        SecondaryLanguageName = patient.SecondaryLanguageName;
        NationalityId = patient.NationalityId;
        IdentityTypeId = patient.IdentityTypeId;
        IdentityTypeValue = patient.IdentityTypeValue;
        DateOfBirth = patient.DateOfBirth;
        // Age is measured to today in whole years; without a birth date it stays 0.
        Age = patient.DateOfBirth.HasValue ? AgeOn(patient.DateOfBirth.Value, DateTime.Today) : 0;
        Height = patient.Height;
        Weight = patient.Weight;
        Contacts = patient.PatientContactInfoDto
            .Select(c => new ReservationEditContactDto { ContactTypeId = c.ContactInfoId, ContactValue = c.Value })
            .ToList();
        return Page();
    }

    /// <summary>
    /// Whole years from the birth date to the given day.
    /// </summary>
    private static int AgeOn(DateTime dateOfBirth, DateTime day)
    {
        // Starts from the difference of the calendar years.
        var age = day.Year - dateOfBirth.Year;
        // Takes one year off when this year's birthday is still after the day. Born on 15 June and
        // checked on 14 June twenty-four years later gives 24 - 1 = 23; checked on 15 June it
        // gives 24. AddYears moves a 29 February birth to 28 February in a non-leap year, so the
        // age rises on that day.
        return dateOfBirth.Date.AddYears(age) > day ? age - 1 : age;
    }
}

public class ReservationEditContactDto
{
    public ContactInfo ContactTypeId { get; set; }
    public string ContactValue { get; set; }
}
