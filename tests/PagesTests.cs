/*
 * Each test starts the application through TestApp with one stub user, fetches a page over HTTP
 * and checks either the returned HTML or the status code.
 */
using System.Net;
using System.Threading.Tasks;
using Xunit;

namespace Melteria.Ris.Web.Tests;

public class PagesTests
{
    private const string Id = "aaaaaaaa-bbbb-cccc-dddd-eeeeeeeeeeee";

    /// <summary>
    /// Each row pairs a URL with the texts the page must contain; the four pages that take an id
    /// must also echo Id back, while Patient Refund takes no id.
    /// </summary>
    [Theory]
    [InlineData("/Ris/Technician/EndProcedure?id=" + Id, "End Procedure", Id)]
    [InlineData("/Ris/Orders/OrderLog?id=" + Id, "Order Log", Id)]
    [InlineData("/Ris/Orders/TransactionHistory?orderId=" + Id, "Transaction History", Id)]
    [InlineData("/Ris/Orders/ViewAttachments?orderId=" + Id, "View Attachments", Id)]
    [InlineData("/Ris/PatientRefund", "Patient Refund")]
    public async Task Page_shows_its_English_labels_and_the_given_id(string url, params string[] texts)
    {
        var client = TestApp.Start(new { Users = new[] { TestApp.User() } });

        var html = await client.GetStringAsync(url);

        Assert.All(texts, text => Assert.Contains(text, html));
    }

    [Fact]
    public async Task Without_a_known_user_an_authorized_page_answers_401()
    {
        // The only stub user is named "user", so signing in as "nobody" matches no known user.
        var client = TestApp.Start(new { Users = new[] { TestApp.User() } }, userName: "nobody");

        Assert.Equal(HttpStatusCode.Unauthorized, (await client.GetAsync("/Ris/Orders/OrderLog?id=" + Id)).StatusCode);
    }

    [Fact]
    public async Task Shift_variance_settlement_needs_its_permission()
    {
        // The two apps differ only in the permission their user holds, so the 403 and the rendered
        // page can only come from that permission.
        var without = TestApp.Start(new { Users = new[] { TestApp.User("Ris.Other") } });
        var with = TestApp.Start(new { Users = new[] { TestApp.User("Ris.UserShift.SettleShiftVariance") } });

        Assert.Equal(HttpStatusCode.Forbidden, (await without.GetAsync("/Ris/ShiftVarianceSettlement")).StatusCode);
        Assert.Contains("Shift Variance Settlement", await with.GetStringAsync("/Ris/ShiftVarianceSettlement"));
    }
}
