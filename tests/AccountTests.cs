/*
 * Drives sign-up and sign-in through Browser against the running site and checks where each lands
 * and what it shows. The last fact runs eight sign-ups at the same time, each on its own Browser
 * and so its own session, and then checks that every new member is welcomed under their own name.
 */
using System.Linq;
using System.Threading.Tasks;
using Xunit;

public class AccountTests
{
    [Fact]
    public void SignUpWithBirthDateFromCalendarLandsOnSignIn()
    {
        var browser = new Browser();
        browser.SignUp("Signee");
        // Browser follows the site's redirect, so Path is the page the member finally lands on
        // after posting the sign-up form.
        Assert.Equal("SignIn.aspx", browser.Path);
    }

    [Fact]
    public void SignInWelcomesMemberByFirstName()
    {
        var browser = new Browser();
        browser.SignIn(browser.SignUp("Welcomed"));
        Assert.Equal("Home.aspx", browser.Path);
        Assert.Contains("Welcome, Welcomed", browser.Html);
    }

    [Fact]
    public void WrongPasswordIsRefused()
    {
        var browser = new Browser();
        browser.SignIn(browser.SignUp("Forgetful"), "not-the-password");
        Assert.Equal("SignIn.aspx", browser.Path);
        Assert.True(browser.Alerted("Login Failed"));
    }

    [Fact]
    public void MembersSigningUpAtOnceEachSignInAsThemselves()
    {
        // Builds eight first names by letter, "TogetherA" through "TogetherH", from 'A' plus 0 to
        // 7.
        var names = Enumerable.Range(0, 8).Select(i => "Together" + (char)('A' + i)).ToArray();
        // Each sign-up runs on its own task, so emails[i] belongs to names[i]; reading Result
        // below waits for that task.
        var emails = names.Select(name => Task.Run(() => new Browser().SignUp(name))).ToArray();
        for (int i = 0; i < names.Length; i++)
            Assert.Contains("Welcome, " + names[i] + "<", new Browser().SignIn(emails[i].Result).Html);
    }
}
