/*
 * Exercises the reservation and registration modal pages against one fixed data set. Ris builds
 * four reservations for a single patient. Stubs supplies a user with the chosen permissions, the
 * provider, the service names and the patient's contacts. Each test starts a fresh app from both
 * and inspects the returned HTML. Several tests rely on the exact prices, statuses and branches
 * chosen here, so changing one of them changes what those pages must show.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace Melteria.Ris.Web.Tests;

public class ReservationPagesTests
{
    private const string Patient = "99999999-0000-0000-0000-000000000001";
    private const string R1 = "70000000-0000-0000-0000-000000000001";
    private const string R2 = "70000000-0000-0000-0000-000000000002";
    private const string R3 = "70000000-0000-0000-0000-000000000003";
    private const string Cancelled = "70000000-0000-0000-0000-000000000004";
    private const string North = "b0000000-0000-0000-0000-000000000001";
    private const string CtHead = "f0000000-0000-0000-0000-000000000001";
    private const string ChestXRay = "f0000000-0000-0000-0000-000000000002";

    /// <summary>
    /// The room name is derived from the service name, so "Bone Scan" gives "Bone Scan Room", which
    /// the detail test looks for.
    /// </summary>
    private static object Service(string id, string name, decimal price) => new
    {
        ServiceId = id, ServiceName = name, PatientPrice = price, RoomName = name + " Room", ProviderName = "Dr. Adams", PerformingPhysicianName = "Dr. Nurse"
    };

    /// <summary>
    /// The comment ends with the last character of the id, so R1 gives "Comment of 1". Only status
    /// 4 gets a cancellation reason, and any branch other than North is named South Branch.
    /// </summary>
    private static object Reservation(string id, string branch, int status, params object[] services) => new
    {
        Id = id, Patient = new { Id = Patient, Name = "Jane Doe", Code = "P-0001" }, Branch = new { Id = branch, Name = branch == North ? "North Branch" : "South Branch" },
        Status = status, ReservationDate = "2026-12-20T09:30:00Z", Services = services, Comment = "Comment of " + id[^1..], DoctorComments = "Rule out bleed",
        ReferringPhysician = new { Id = "e0000000-0000-0000-0000-000000000009", Name = "Dr. Referrer" }, TotalDownpayment = 200m, TotalDownpaymentRefunded = 50m,
        CreationDate = "2026-12-01T08:00:00Z", CreatedBy = "reception1", CancellationReason = status == 4 ? new { ReasonText = "Patient request", Comment = "Travelling abroad" } : null,
    };

    /// <summary>
    /// A patient with two open reservations in North, one in South and a cancelled one in North.
    /// </summary>
    public static object Ris() => new
    {
        Reservations = new[]
        {
            Reservation(R1, North, 0, Service(CtHead, "CT Head", 300), Service(ChestXRay, "Chest X-Ray", 200)),
            Reservation(R2, North, 1, Service(ChestXRay, "Chest X-Ray", 200), Service("f0000000-0000-0000-0000-000000000003", "MRI Knee", 900)),
            Reservation(R3, "b0000000-0000-0000-0000-000000000002", 0, Service("f0000000-0000-0000-0000-000000000004", "Ultrasound", 100)),
            Reservation(Cancelled, North, 4, Service("f0000000-0000-0000-0000-000000000005", "Bone Scan", 400)),
        },
        Services = new[] { new { Id = CtHead, Name = "CT Head" }, new { Id = ChestXRay, Name = "Chest X-Ray" } },
    };

    /// <summary>
    /// Service ids are numbered from the list index, so "CT Head" at index 0 gets the id ending in
    /// 01 and matches CtHead. The patient has two contacts, and the detail page is expected to show
    /// the one with ContactInfoId 0.
    /// </summary>
    private static object Stubs(params string[] permissions) => new
    {
        Users = new[] { TestApp.User(permissions) },
        Providers = new[] { new { Id = "e0000000-0000-0000-0000-000000000001", Name = "Dr. Adams" } },
        Services = new[] { "CT Head", "Chest X-Ray", "MRI Knee", "Ultrasound", "Bone Scan" }
            .Select((name, i) => new { Id = $"f0000000-0000-0000-0000-00000000000{i + 1}", Name = name }),
        Patients = new[] { new { Id = Patient, PatientContactInfoDto = new[] { new { ContactInfoId = 1, Value = "021-555" }, new { ContactInfoId = 0, Value = "0501234567" } } } },
    };

    [Fact]
    public async Task ReservationDetail_shows_the_patient_status_services_audit_and_cancellation()
    {
        // Cancelled is chosen so that the status text and both cancellation fields appear
        // alongside the usual details.
        var html = await TestApp.Start(Stubs(), Ris()).GetStringAsync("/Ris/Reservation/ReservationDetailModal?reservationId=" + Cancelled);

        // Dates are expected in "yyyy-MM-dd HH:mm" form. The phone number is wrapped in angle
        // brackets, so it must appear as element text rather than inside an attribute.
        foreach (var text in new[] { "Jane Doe", "P-0001", ">0501234567<", "Cancelled", "2026-12-20 09:30", "North Branch", "Bone Scan", "Bone Scan Room",
                     "Dr. Adams", "Dr. Nurse", "2026-12-01 08:00", "reception1", "Patient request", "Travelling abroad" })
        {
            Assert.Contains(text, html);
        }
    }

    [Fact]
    public async Task ReservationDetail_of_an_unknown_reservation_shows_not_found()
    {
        // A random Guid matches none of the reservations in Ris.
        var html = await TestApp.Start(Stubs(), Ris()).GetStringAsync("/Ris/Reservation/ReservationDetailModal?reservationId=" + Guid.NewGuid());

        Assert.Contains("Reservation not found", html);
    }

    [Fact]
    public async Task Downpayment_shows_the_remaining_due_less_net_downpayments()
    {
        var html = await TestApp.Start(Stubs(), Ris()).GetStringAsync("/Ris/Reservation/DownpaymentModal?reservationId=" + R1);

        // R1's services cost 300 + 200 = 500, and its net downpayment is 200 - 50 = 150, which
        // leaves 350.
        Assert.Contains("<span id=\"remainingDue\">350</span>", html);
        Assert.True(MasterdataPagesTests.HasOption(html, "Bank Transfer"));
    }

    [Fact]
    public async Task Comment_is_editable_only_with_the_update_permission()
    {
        // The same reservation is fetched with and without Ris.Reservation.Update. The editor must
        // contain no readonly anywhere, and the reader must have no save hook.
        var editor = await TestApp.Start(Stubs("Ris.Reservation.Update"), Ris()).GetStringAsync("/Ris/Reservation/CommentModal?reservationId=" + R1);
        var reader = await TestApp.Start(Stubs(), Ris()).GetStringAsync("/Ris/Reservation/CommentModal?reservationId=" + R1);

        Assert.Contains("Comment of 1</textarea>", editor);
        Assert.DoesNotContain("readonly", editor);
        Assert.Contains("readonly>Comment of 1</textarea>", reader);
        Assert.DoesNotContain("saveReservationComment", reader);
    }

    [Fact]
    public async Task CheckIn_offers_only_services_of_open_reservations_in_the_same_branch()
    {
        // R1 is in North. R2 is also in North with status 1, so it counts as open. R3 is in South
        // and the status-4 reservation is excluded, so the hidden value lists only R1 and R2.
        var html = await TestApp.Start(Stubs(), Ris()).GetStringAsync($"/Ris/Reservation/CheckInServiceModal?patientId={Patient}&reservationId={R1}");

        Assert.True(MasterdataPagesTests.HasOption(html, "CT Head") && MasterdataPagesTests.HasOption(html, "MRI Knee"));
        Assert.False(MasterdataPagesTests.HasOption(html, "Ultrasound"));
        Assert.False(MasterdataPagesTests.HasOption(html, "Bone Scan"));
        Assert.Contains($"value=\"{R1},{R2}\"", html);
    }

    [Fact]
    public async Task ConfirmedService_lists_the_services_after_a_blank_option()
    {
        var html = await TestApp.Start(Stubs(), Ris()).GetStringAsync("/Ris/Reservation/ConfirmedServiceModal?reservationId=" + R1);

        // The regex requires the blank, selected option to come directly before the CT Head
        // option, apart from whitespace.
        Assert.Matches("<option selected=\"selected\" value=\"\"></option>\\s*<option value=\"" + CtHead + "\">CT Head</option>", html);
    }

    [Fact]
    public async Task CreateModal_takes_the_first_open_reservation_and_each_asked_service_once()
    {
        // The cancelled reservation is listed first, so R1 must be picked over it. Chest X-Ray is
        // on both R1 and R2 but is asked for once, and MRI Knee is on R2 but not asked for.
        var html = await TestApp.Start(Stubs(), Ris()).GetStringAsync(
            $"/Ris/Registration/CreateModal?reservationsIds={Cancelled},{R1},{R2}&checkInServicesIds={ChestXRay},{CtHead}&orderDate=2020-01-02T10:00");

        Assert.Contains("Comment of 1</textarea>", html);
        Assert.Contains("Dr. Referrer", html);
        Assert.True(MasterdataPagesTests.HasOption(html, "Routine", selected: true) && MasterdataPagesTests.HasOption(html, "Service", selected: true));
        Assert.True(MasterdataPagesTests.HasOption(html, "Dr. Adams"));
        Assert.Single(Regex.Matches(html, Regex.Escape("\\u0022serviceName\\u0022:\\u0022Chest X-Ray\\u0022")));
        Assert.Single(Regex.Matches(html, Regex.Escape("\\u0022serviceName\\u0022:\\u0022CT Head\\u0022")));
        Assert.DoesNotContain("\\u0022serviceName\\u0022:\\u0022MRI Knee\\u0022", html);
        // With no settings given, patient creation is off, the SRM base path is "/srm/" and the
        // requested order date is kept.
        Assert.Contains("id=\"canCreatePatient\" value=\"false\"", html);
        Assert.Contains("id=\"srmBasePath\" value=\"/srm/\"", html);
        Assert.Contains("value=\"2020-01-02T10:00\"", html);

        // When every listed reservation is cancelled, none is taken and the embedded list is
        // empty.
        var onlyCancelled = await TestApp.Start(Stubs(), Ris()).GetStringAsync(
            $"/Ris/Registration/CreateModal?reservationsIds={Cancelled}&checkInServicesIds={CtHead}");
        Assert.Contains("id=\"jsonReservations\" value=\"[]\"", onlyCancelled);
    }

    [Fact]
    public async Task CreateModal_follows_its_settings()
    {
        var settings = new Dictionary<string, string>
        {
            ["Settings:Ris.CreatePatientInReservation"] = "true",
            ["Settings:Ris.CreatingOrderAlwaysDateTimeNow"] = "true",
            ["Settings:Management.SrmPathBase"] = "/management/srm",
        };
        var html = await TestApp.Start(Stubs(), Ris(), settings: settings).GetStringAsync(
            $"/Ris/Registration/CreateModal?reservationsIds={R1}&checkInServicesIds={CtHead}&orderDate=2020-01-02T10:00");

        Assert.Contains("id=\"canCreatePatient\" value=\"true\"", html);
        // The configured path gains a trailing slash.
        Assert.Contains("id=\"srmBasePath\" value=\"/management/srm/\"", html);
        // The always-now setting replaces the 2020 order date with today's local date.
        Assert.Contains($"value=\"{DateTime.Now:yyyy-MM-dd}T", html);
    }
}
