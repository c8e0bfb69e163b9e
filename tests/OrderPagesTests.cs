/*
 * Checks the order pages: the refund page and its form posts, the technician's visit info editor,
 * the work list delivery form and the dose balance modal. The RIS data holds one order paid 300
 * with 100 already refunded, so 200 is refundable at the start. Refund tests post through
 * PostRefund, which loads the page first to take its antiforgery token. Each refund test then
 * reads the page again to see whether the refundable amount changed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Melteria.Stubs;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting.Internal;
using Microsoft.Extensions.Localization;
using Xunit;

namespace Melteria.Ris.Web.Tests;

public class OrderPagesTests
{
    private const string Order = "0a000000-0000-0000-0000-000000000001";
    private const string Patient = "99999999-0000-0000-0000-000000000001";
    /// <summary>
    /// Used for both the GET and the POST of a refund.
    /// </summary>
    private const string RefundUrl = "/Ris/Orders/RefundMoney?orderId=" + Order;

    /// <summary>
    /// An order paid 300 of which 100 was refunded, two work list entries, dose records of this year
    /// in two units and of last year, and an inactive unit.
    /// </summary>
    private static object Ris()
    {
        // Dates are built from the current year, so three dose records fall in this year and one
        // in the last whenever the tests run.
        var year = DateTime.Now.Year;
        return new
        {
            Orders = new[]
            {
                new
                {
                    // Paid 300 with one refund of 100, so the page should offer 300 − 100 = 200.
                    // The other fields feed the visit info test.
                    Id = Order, Patient = new { Name = "Jane Doe", Code = "P-0001" }, Priority = "Urgent", PatientClass = "Outpatient",
                    Comments = "Handle with care", Diagnosis = "Suspected fracture", ClinicalNotes = "Pain in left knee",
                    ReferringPhysician = new { Id = Guid.NewGuid(), Name = "Dr. Referrer" }, PaidAmount = 300m, Refunds = new[] { new { Amount = 100m } },
                },
            },
            WorkList = new[]
            {
                new { OrderServiceId = "0b000000-0000-0000-0000-000000000001", StudyUid = "1.2.3", DeliveredTo = "Reception" },
                new { OrderServiceId = "0b000000-0000-0000-0000-000000000002", StudyUid = "1.2.4", DeliveredTo = "Physician" },
            },
            DoseBalances = new[]
            {
                new { PatientId = Patient, Date = new DateTime(year, 3, 1), Dose = 2.5m, UnitName = "mSv" },
                new { PatientId = Patient, Date = new DateTime(year, 6, 1), Dose = 1.5m, UnitName = "mSv" },
                new { PatientId = Patient, Date = new DateTime(year, 7, 1), Dose = 120m, UnitName = "mGy" },
                new { PatientId = Patient, Date = new DateTime(year - 1, 7, 1), Dose = 99m, UnitName = "mSv" },
            },
            DoseUnits = new[] { new { Name = "mSv", IsActive = true }, new { Name = "mGy", IsActive = true }, new { Name = "rem", IsActive = false } },
        };
    }

    /// <summary>
    /// The patient's weight of 72.5 is what the dose modal must show. The refund reason id is the
    /// one that Refund posts.
    /// </summary>
    private static object Stubs() => new
    {
        Users = new[] { TestApp.User() },
        RefundReasons = new[] { new { Id = "a1000000-0000-0000-0000-000000000001", Name = "Overpayment" } },
        Patients = new[] { new { Id = Patient, Weight = "72.5" } },
    };

    /// <summary>
    /// The POST must carry the token that the page renders into its hidden
    /// __RequestVerificationToken field. The page is therefore fetched and the value cut out with a
    /// regex before posting. This adds the token to the caller's dictionary. The response body is
    /// returned as text, whether it is JSON or a page.
    /// </summary>
    private static async Task<string> PostRefund(HttpClient client, Dictionary<string, string> form)
    {
        var page = await client.GetStringAsync(RefundUrl);
        form["__RequestVerificationToken"] = Regex.Match(page, "name=\"__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]+)\"").Groups[1].Value;
        return await (await client.PostAsync(RefundUrl, new FormUrlEncodedContent(form))).Content.ReadAsStringAsync();
    }

    /// <summary>
    /// A complete, valid refund form for the given amount; tests change or drop fields to make it
    /// invalid.
    /// </summary>
    private static Dictionary<string, string> Refund(string amount) => new()
    {
        ["RefundAmount"] = amount, ["PaymentMethod"] = "Cash", ["RefundReasonId"] = "a1000000-0000-0000-0000-000000000001", ["RefundReasonText"] = "Overpayment",
    };

    [Fact]
    public async Task RefundMoney_shows_the_patient_and_what_is_left_to_refund()
    {
        var html = await TestApp.Start(Stubs(), Ris()).GetStringAsync(RefundUrl);

        Assert.Contains("Jane Doe (P-0001)", html);
        Assert.Contains("<span id=\"refundableAmount\">200</span>", html);
        Assert.True(MasterdataPagesTests.HasOption(html, "Overpayment"));
    }

    [Fact]
    public async Task A_refund_is_recorded_and_lowers_the_refundable_amount()
    {
        var client = TestApp.Start(Stubs(), Ris());

        // A valid refund answers with this JSON, after which the page must show 200 − 50 = 150.
        Assert.Equal("{\"success\":true}", await PostRefund(client, Refund("50")));
        Assert.Contains("<span id=\"refundableAmount\">150</span>", await client.GetStringAsync(RefundUrl));
    }

    [Fact]
    public async Task A_refund_past_the_refundable_amount_is_refused()
    {
        var client = TestApp.Start(Stubs(), Ris());

        // 200.01 is one cent over the 200 left, the smallest amount the page must refuse.
        var html = await PostRefund(client, Refund("200.01"));

        Assert.Contains("exceeds the refundable amount of 200", html);
        // The refused post must record nothing, so the amount stays at 200.
        Assert.Contains("<span id=\"refundableAmount\">200</span>", await client.GetStringAsync(RefundUrl));
    }

    [Fact]
    public async Task An_invalid_refund_reloads_the_page_with_its_validation_message()
    {
        var client = TestApp.Start(Stubs(), Ris());
        var noMethod = Refund("5");
        // With the field missing, model validation fails with ASP.NET Core's default
        // required-field message.
        noMethod.Remove("PaymentMethod");

        // Both invalid posts get the page back instead of JSON. The zero-amount page must still
        // show 200 left.
        var zero = await PostRefund(client, Refund("0"));
        var withoutMethod = await PostRefund(client, noMethod);

        Assert.Contains("Refund amount must be greater than zero", zero);
        Assert.Contains("<span id=\"refundableAmount\">200</span>", zero);
        Assert.Contains("The PaymentMethod field is required.", withoutMethod);
    }

    [Fact]
    public async Task EditVisitInfo_shows_the_orders_visit_fields()
    {
        // Priority and patient class must be preselected from the order's stored values.
        var html = await TestApp.Start(Stubs(), Ris()).GetStringAsync("/Ris/Technician/EditVisitInfo?id=" + Order);

        Assert.True(MasterdataPagesTests.HasOption(html, "Urgent", selected: true) && MasterdataPagesTests.HasOption(html, "Outpatient", selected: true));
        foreach (var text in new[] { "Handle with care", "Suspected fracture", "Pain in left knee", "Dr. Referrer" })
        {
            Assert.Contains(text, html);
        }
        // A new app with the same data is asked for an order id that is not in it, and must answer
        // 404.
        var unknown = await TestApp.Start(Stubs(), Ris()).GetAsync("/Ris/Technician/EditVisitInfo?id=0a000000-0000-0000-0000-000000000009");
        Assert.Equal(HttpStatusCode.NotFound, unknown.StatusCode);
    }

    [Fact]
    public async Task Deliver_selects_where_the_study_was_delivered()
    {
        var client = TestApp.Start(Stubs(), Ris());

        // The two work list entries store Reception and Physician. Each page must preselect its
        // own entry's value and still list the other choices.
        var reception = await client.GetStringAsync("/Ris/WorkList/Deliver?orderServiceId=0b000000-0000-0000-0000-000000000001");
        var physician = await client.GetStringAsync("/Ris/WorkList/Deliver?orderServiceId=0b000000-0000-0000-0000-000000000002&studyUid=1.2.4");

        Assert.True(MasterdataPagesTests.HasOption(reception, "Reception", selected: true) && MasterdataPagesTests.HasOption(reception, "Patient"));
        Assert.True(MasterdataPagesTests.HasOption(physician, "Physician", selected: true) && MasterdataPagesTests.HasOption(physician, "Reception"));

        // A label that differs from the member's name still selects it.
        var labels = Directory.CreateTempSubdirectory().FullName;
        // A temporary content root holds Localization/Ris/en.json, which relabels the key
        // DeliveredToEnum:Physician as Referring doctor.
        Directory.CreateDirectory(Path.Combine(labels, "Localization", "Ris"));
        File.WriteAllText(Path.Combine(labels, "Localization", "Ris", "en.json"), "{\"texts\":{\"DeliveredToEnum:Physician\":\"Referring doctor\"}}");
        var relabeled = await TestApp.Start(Stubs(), Ris(), services: s => s.AddSingleton<IStringLocalizerFactory>(
            new JsonStringLocalizerFactory(new HostingEnvironment { ContentRootPath = labels }))).GetStringAsync(
            "/Ris/WorkList/Deliver?orderServiceId=0b000000-0000-0000-0000-000000000002");
        // The option must still be selected under its new label, so the page must match the stored
        // value to the enum member, not to the text shown.
        Assert.True(MasterdataPagesTests.HasOption(relabeled, "Referring doctor", selected: true));
    }

    [Fact]
    public async Task DoseBalance_shows_this_years_records_and_their_totals_by_unit()
    {
        // patientName is given in the query and is expected back in the page.
        var html = await TestApp.Start(Stubs(), Ris()).GetStringAsync(
            $"/Ris/Technician/DoseBalanceModal?orderId={Order}&patientId={Patient}&patientName=Jane%20Doe");

        // Only this year's three records get dated rows; last year's record, with dose 99, must
        // not appear.
        Assert.Equal(3, Regex.Matches(html, "<td>[0-9]{4}-[0-9]{2}-[0-9]{2}</td>").Count);
        Assert.DoesNotContain("<td>99</td>", html);
        // The total adds this year's doses across units: 2.5 + 1.5 + 120 = 124.0. A decimal sum
        // keeps the one decimal place of its operands.
        Assert.Contains("<span id=\"totalDose\">124.0</span>", html);
        // Per unit, mSv gives 2.5 + 1.5 = 4.0 and mGy gives 120; last year's 99 mSv is left out.
        Assert.Contains("<li>mSv: 4.0</li>", html);
        Assert.Contains("<li>mGy: 120</li>", html);
        // Only active units are offered, so the inactive rem is missing.
        Assert.Contains(">mGy</option>", html);
        Assert.DoesNotContain(">rem</option>", html);
        // The weight comes from the patient stub whose id is the patientId in the query.
        Assert.Contains(">72.5<", html);
        Assert.Contains(">Jane Doe<", html);

        // RIS data that is not an object cannot be read as records. GetStringAsync throws on an
        // error status, so this also checks that the modal still answers successfully and shows
        // its error element.
        var unreadable = await TestApp.Start(Stubs(), "not an object").GetStringAsync(
            $"/Ris/Technician/DoseBalanceModal?orderId={Order}&patientId={Patient}");
        Assert.Contains("id=\"doseBalanceError\"", unreadable);
    }
}
