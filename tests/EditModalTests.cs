/*
 * Checks the reservation edit modal. It must fill its inputs from the stub reservation and the
 * patient it points to, list the reservation's documents by priority, and show the comment. It
 * must answer 403 for a user without the editor permission and 404 for an unknown reservation id.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using Xunit;

namespace Melteria.Ris.Web.Tests;

public class EditModalTests
{
    private const string Reservation = "70000000-0000-0000-0000-000000000001";
    private const string Patient = "99999999-0000-0000-0000-000000000001";

    private static object Ris() => new
    {
        Reservations = new[]
        {
            new
            {
                // The branch id is random because the modal is expected to show the branch by
                // name. The reservation time is matched later only up to the minute.
                Id = Reservation, Patient = new { Id = Patient }, Branch = new { Id = Guid.NewGuid(), Name = "North Branch" }, ReservationDate = "2026-12-20T09:30:00",
                Comment = "Bring old films",
                Documents = new[]
                {
                    new { DocumentType = "Internal", Priority = 2, Text = "consent.pdf", CoveragePlanName = "Consent Form" },
                    new { DocumentType = "External", Priority = 1, Text = "referral.pdf", CoveragePlanName = "Gold Plan" },
                    new { DocumentType = "Internal", Priority = 5, Text = "notes.pdf", CoveragePlanName = "Nurse Notes" },
                },
            },
        },
    };

    private static object Stubs(params string[] permissions) => new
    {
        Users = new[] { TestApp.User(permissions) },
        Patients = new[]
        {
            new
            {
                // The date of birth is 36 years ago plus one day, so the birthday falls tomorrow
                // and the age must come out as 35, not the 36 a year subtraction gives. Contact
                // types use the ContactInfo enum's numbers: 1 is Phone and 0 is Mobile.
                Id = Patient, FirstName = "Jane", MiddleName = "Quinn", LastName = "Doe", DateOfBirth = DateTime.Today.AddYears(-36).AddDays(1),
                PatientContactInfoDto = new[] { new { ContactInfoId = 1, Value = "021-555" }, new { ContactInfoId = 0, Value = "0501234567" } },
            },
        },
    };

    [Fact]
    public async Task EditModal_shows_the_reservation_its_patient_and_its_documents()
    {
        var html = await TestApp.Start(Stubs("Ris.Reservation.Editor"), Ris()).GetStringAsync("/Ris/Reservation/EditModal?reservationId=" + Reservation);

        // Date inputs are matched on the date followed by T, because their values also carry a
        // time of day.
        foreach (var text in new[] { "value=\"Jane\"", "value=\"Quinn\"", "value=\"Doe\"", $"value=\"{DateTime.Today.AddYears(-36).AddDays(1):yyyy-MM-dd}T",
                     "id=\"Age\" name=\"Age\" value=\"35\"", "value=\"North Branch\"", "value=\"2026-12-20T09:30", "value=\"021-555\"", "value=\"0501234567\"",
                     "Gold Plan", "Consent Form", "Nurse Notes", "Bring old films</textarea>" })
        {
            Assert.Contains(text, html);
        }
        // Gold Plan comes second in the data but has priority 1, against 2 for Consent Form. This
        // checks that documents are shown by priority, not in stored order.
        Assert.True(html.IndexOf("Gold Plan") < html.IndexOf("Consent Form"));
    }

    [Fact]
    public async Task EditModal_needs_the_editor_permission_and_a_known_reservation()
    {
        var editor = TestApp.Start(Stubs("Ris.Reservation.Editor"), Ris());
        // Same data, but the user has no permissions. This shows the 403 comes from the missing
        // permission and not from the data.
        var other = TestApp.Start(Stubs(), Ris());

        Assert.Equal(HttpStatusCode.Forbidden, (await other.GetAsync("/Ris/Reservation/EditModal?reservationId=" + Reservation)).StatusCode);
        // A fresh random id matches no reservation, so even the editor gets 404.
        Assert.Equal(HttpStatusCode.NotFound, (await editor.GetAsync("/Ris/Reservation/EditModal?reservationId=" + Guid.NewGuid())).StatusCode);
    }
}
