/*
 * Checks that a visitor who only signed up, and never signed in, is welcomed as Guest on Home.aspx
 * and sees the new member's full name.
 */
using Xunit;

public class HomeTests
{
    [Fact]
    public void HomeWelcomesGuestAndNamesNewestMember()
    {
        var browser = new Browser();
        browser.SignUp("Newest", "Member");
        browser.Get("Home.aspx");
        Assert.Contains("Welcome, Guest", browser.Html);
        Assert.Contains("Newest Member", browser.Html);
    }
}
