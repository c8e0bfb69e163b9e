/*
 * Checks the RIS pages that fill select lists from masterdata. The dashboard and reservation
 * directory lists depend on the Ris.EnforceBranchSwitch permission for their choices and default.
 * The class also covers the work list filters, the referring physician form, the refund page and
 * the preparations modal. All tests share one stub data set and the HasOption helper, which other
 * test classes also use to find an option by its exact text and selection state.
 */
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace Melteria.Ris.Web.Tests;

public class MasterdataPagesTests
{
    /// <summary>
    /// Fixed ids let branches, rooms, users and services refer to one another. The user belongs to
    /// North and South; the third branch and its Far Room belong to neither.
    /// </summary>
    private const string North = "b0000000-0000-0000-0000-000000000001";
    private const string South = "b0000000-0000-0000-0000-000000000002";
    /// <summary>
    /// In Stubs, CT Head's preparation mixes \r\n and \n breaks, a blank line and outer spaces,
    /// while Chest X-Ray's preparation is null.
    /// </summary>
    private const string CtHead = "f0000000-0000-0000-0000-000000000001";
    private const string ChestXRay = "f0000000-0000-0000-0000-000000000002";

    /// <summary>
    /// Two branches, rooms in both, and a user of both branches who is now in South.
    /// </summary>
    public static object Stubs(params string[] permissions) => new
    {
        Users = new object[]
        {
            new { Id = "11111111-1111-1111-1111-111111111111", UserName = "user", Permissions = permissions, BranchIds = new[] { North, South }, CurrentBranchId = South },
            new { Id = "33333333-3333-3333-3333-333333333333", UserName = "sales", Name = "Sally Sales", ResponsibleSales = true },
        },
        Branches = new[] { new { Id = North, Name = "North Branch" }, new { Id = South, Name = "South Branch" }, new { Id = "b0000000-0000-0000-0000-000000000003", Name = "Other Branch" } },
        Rooms = new[]
        {
            new { Id = "c0000000-0000-0000-0000-000000000001", Name = "CT Room", BranchId = North },
            new { Id = "c0000000-0000-0000-0000-000000000002", Name = "MRI Room", BranchId = South },
            new { Id = "c0000000-0000-0000-0000-000000000003", Name = "Far Room", BranchId = "b0000000-0000-0000-0000-000000000003" },
        },
        Modalities = new[] { new { Id = "d0000000-0000-0000-0000-000000000001", Name = "CT" } },
        Providers = new[] { new { Id = "e0000000-0000-0000-0000-000000000001", Name = "Dr. Adams" } },
        Services = new[]
        {
            new { Id = CtHead, Name = "CT Head", Preparation = "Fast for 4 hours\r\nRemove metal objects\n\n  Arrive early  " },
            new { Id = ChestXRay, Name = "Chest X-Ray", Preparation = (string)null },
        },
        RefundReasons = new[] { new { Id = "a1000000-0000-0000-0000-000000000001", Name = "Overpayment" } },
    };

    /// <summary>
    /// Matches one whole option element whose text is exactly the given text. With selected true,
    /// selected="selected" must come right before value. With false, nothing may stand there, so a
    /// selected option never counts as an unselected one. Example: HasOption(html, "CT") fails on
    /// the CT Room option, because the text must end at &lt;/option&gt;.
    /// </summary>
    public static bool HasOption(string html, string text, bool selected = false) =>
        Regex.IsMatch(html, $"<option {(selected ? "selected=\"selected\" " : "")}value=\"[^\"]*\">{Regex.Escape(text)}</option>");

    [Fact]
    public async Task Dashboard_selects_the_current_branch_only_when_branch_switch_is_enforced()
    {
        // Both apps get the same data and differ only in the permission, so any difference between
        // the two pages comes from it.
        var enforced = await TestApp.Start(Stubs("Ris.EnforceBranchSwitch")).GetStringAsync("/Ris/Dashboard");
        var free = await TestApp.Start(Stubs()).GetStringAsync("/Ris/Dashboard");

        Assert.True(HasOption(enforced, "South Branch", selected: true));
        Assert.True(HasOption(enforced, "North Branch"));
        // Without the permission the word selected must not appear anywhere in the page, not even
        // for the user's current branch South.
        Assert.DoesNotContain("selected", free);
        Assert.True(HasOption(free, "South Branch"));
    }

    [Fact]
    public async Task WorkList_lists_each_filter_after_its_placeholder()
    {
        var html = await TestApp.Start(Stubs()).GetStringAsync("/Ris/WorkList");

        foreach (var first in new[] { "North Branch", "CT Room", "CT", "Dr. Adams", "CT Head", "Scheduled" })
        {
            // Each filter list must start with an empty Please Select option directly followed by
            // its first entry. Because the closing tag is part of the pattern, CT Room cannot
            // satisfy the check for CT. Scheduled is not in the stub data.
            Assert.Matches($"<option value=\"\">Please Select</option>\\s*<option value=\"[^\"]*\">{Regex.Escape(first)}</option>", html);
        }
    }

    [Fact]
    public async Task ReservationDir_lists_the_users_branches_and_the_rooms_the_branch_switch_allows()
    {
        var enforced = await TestApp.Start(Stubs("Ris.EnforceBranchSwitch")).GetStringAsync("/Ris/ReservationDir");
        var free = await TestApp.Start(Stubs()).GetStringAsync("/Ris/ReservationDir");

        Assert.True(HasOption(enforced, "South Branch", selected: true));
        // With the branch switch enforced, only the user's branches are listed and South is
        // preselected. Rooms are cut to the current branch, leaving MRI Room but not CT Room.
        Assert.False(HasOption(enforced, "Other Branch"));
        Assert.True(HasOption(enforced, "MRI Room"));
        Assert.False(HasOption(enforced, "CT Room"));
        // Without the permission, rooms of both of the user's branches are listed, but Far Room,
        // from a branch the user does not belong to, still is not.
        Assert.True(HasOption(free, "CT Room") && HasOption(free, "MRI Room"));
        Assert.False(HasOption(free, "Far Room"));
        // Checked In and Billed is not in the stub data, while Dr. Adams comes from the providers.
        Assert.True(HasOption(free, "Checked In and Billed") && HasOption(free, "Dr. Adams"));
    }

    [Fact]
    public async Task CreateReferringPhysician_lists_providers_commission_types_priorities_and_sales()
    {
        var html = await TestApp.Start(Stubs()).GetStringAsync("/Ris/Registration/CreateReferringPhysician");

        Assert.True(HasOption(html, "Dr. Adams"));
        // In House Doctor and Stat are not in the stub data; the form is expected to preselect
        // both.
        Assert.True(HasOption(html, "In House Doctor", selected: true));
        Assert.True(HasOption(html, "Stat", selected: true));
        Assert.True(HasOption(html, "Sally Sales"));
    }

    [Fact]
    public async Task Refund_shows_the_reasons_and_the_amount()
    {
        // North's id stands in as any account id. The refundable amount comes from the query and
        // must appear unchanged as 120.50.
        var html = await TestApp.Start(Stubs()).GetStringAsync("/Ris/PatientRefund/Refund?accountId=" + North + "&refundableAmount=120.50");

        Assert.True(HasOption(html, "Overpayment"));
        Assert.Contains(">120.50<", html);
    }

    [Fact]
    public async Task Preparations_are_split_into_steps_and_a_malformed_id_shows_no_services()
    {
        var client = TestApp.Start(Stubs());

        var html = await client.GetStringAsync($"/Ris/Reservation/PreparationsModal?serviceIds={CtHead},{ChestXRay}");
        // One unparseable id is expected to leave the whole list empty, not just to skip that id.
        var malformed = await client.GetStringAsync($"/Ris/Reservation/PreparationsModal?serviceIds={CtHead},bad");

        // The preparation text is split on both \r\n and \n, the blank line is dropped and the
        // spaces around Arrive early are trimmed, giving three steps in order.
        Assert.Matches(@"<h6>CT Head</h6>\s*<ol>\s*<li>Fast for 4 hours</li>\s*<li>Remove metal objects</li>\s*<li>Arrive early</li>\s*</ol>", html);
        // A service with a null preparation still gets its heading.
        Assert.Contains("<h6>Chest X-Ray</h6>", html);
        Assert.DoesNotContain("<h6>", malformed);
    }
}
