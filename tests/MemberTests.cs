/*
 * Covers member-facing pages: the members list, search, the profile with its status edit, picture
 * upload and a few plain pages. Each test creates its own members, with unique emails, and unique
 * topic names. Profile checks rely on what SignUp and the TopicTests helpers fill in.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;

public class MemberTests
{
    /// <summary>
    /// Image bytes given as Base64, uploaded as the content of a .png file.
    /// </summary>
    static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAAAAAA6fptVAAAACklEQVR4nGNgAAAAAgABSK+kcQAAAABJRU5ErkJggg==");

    [Fact]
    public void MembersListsFirstNameWithPicture()
    {
        var browser = new Browser();
        browser.SignUp("Listed");
        browser.Get("Members.aspx");
        // Newlines are removed so that the pattern can run from the default picture cell straight
        // into the first-name cell.
        Assert.Matches("no-profile-image.png[^<]*</td><td>Listed</td>", browser.Html.Replace("\n", ""));
    }

    [Fact]
    public void SearchFindsMemberAndRandomTopicOrSaysNoResults()
    {
        var member = Browser.Member("Findable");
        string topic = TopicTests.CreateTopic(member, TopicTests.Random, TopicTests.Unique("Findable topic"));
        member.Get("Search.aspx");
        // Each submit starts from the fields of the page it is on; only the image button that is
        // set decides which search runs.
        member.Submit(("TextBox1", "Findable"), ("UserSearchButton.x", "1"));
        Assert.Contains("<td>Findable</td>", member.Html);
        member.Submit(("TextBox2", topic), ("TopicSearchButton.x", "1"));
        Assert.Contains("<td>" + topic + "</td>", member.Html);
        member.Submit(("TextBox1", "Nobody by this name"), ("UserSearchButton.x", "1"));
        Assert.True(member.Alerted("No Results Found"));
    }

    [Fact]
    public void ProfileShowsMemberAndSavesNewStatus()
    {
        var member = Browser.Member("Profiled");
        string topic = TopicTests.CreateTopic(member, TopicTests.Main, TopicTests.Unique("Counted"));
        TopicTests.OpenTopic(member, TopicTests.Main, topic);
        TopicTests.Reply(member, "Counted reply");

        member.Get("UserProfile.aspx");
        Assert.Contains("no-profile-image.png", member.Html);
        // The topic and its one reply give two posts; the trailing "<" keeps a count such as 20
        // from matching.
        Assert.Contains("Posts: 2<", member.Html);
        Assert.Matches(@"Email: Profiled\.\w+@example\.com<", member.Html);
        // Compares with the test machine's date, so the site and the tests must agree on today's
        // date.
        Assert.Contains("Date joined: " + DateTime.Now.ToString("yyyy/MM/dd") + "<", member.Html);
        Assert.Contains("Name: Profiled Tester<", member.Html);
        Assert.Contains("Gender: F<", member.Html);
        Assert.Matches(@"Birth date: \d{4}/\d\d/\d\d<", member.Html);
        Assert.Contains("Phone: 5551234<", member.Html);
        Assert.Contains("No Status Set", member.Html);
        Assert.Contains(">Newbie<", member.Html);

        // The EditStatus postback shows the status box. After EditDoneButton, the saved text shows
        // and the box is gone.
        member.PostBack("EditStatus");
        member.Submit(("NewStatusTextBox", "Busy testing"), ("EditDoneButton.x", "1"));
        Assert.Contains(">Busy testing<", member.Html);
        Assert.DoesNotContain("NewStatusTextBox", member.Html);
    }

    [Fact]
    public void SignedOutProfileAsksToLogIn()
    {
        var guest = new Browser();
        guest.Get("UserProfile.aspx");
        Assert.True(guest.Alerted("Please Login..."));
    }

    [Fact]
    public void UploadedPictureIsShownOnProfile()
    {
        var member = Browser.Member("Pictured");
        string file = "picture-" + Guid.NewGuid().ToString("N") + ".png";
        member.Get("UploadImage.aspx");
        member.Upload("Button1", "ProfilePicUpload", file, Png);
        Assert.Equal("UserProfile.aspx", member.Path);
        // The captured src is the profile picture's URL. It must end in this test's unique file
        // name, or the match is empty and the next line fails.
        string src = Regex.Match(member.Html, "<img[^>]*src=\"([^\"]*" + file + ")\"").Groups[1].Value;
        Assert.NotEmpty(src);
        var other = Browser.Member("Namesake");
        other.Get("UploadImage.aspx");
        // A second member uploads other bytes under the same file name. A fresh Browser then
        // fetches the first picture's URL, which must not read as "GIF".
        other.Upload("Button1", "ProfilePicUpload", file, new byte[] { 71, 73, 70 });
        Assert.NotEqual("GIF", new Browser().Get(src));
    }

    [Fact]
    public void UploadRefusesOtherFileTypesAndNoFile()
    {
        var member = Browser.Member("Refused");
        member.Get("UploadImage.aspx");
        member.Upload("Button1", "ProfilePicUpload", "notes.txt", new byte[] { 104, 105 });
        Assert.True(member.Alerted("not an allowed file type"));
        member.Get("UploadImage.aspx");
        // Submit sends a url-encoded form with no file part, so the page sees no file at all.
        member.Submit(("Button1", "Upload"));
        Assert.Contains("Select an image first", member.Html);
        var guest = new Browser();
        guest.Get("UploadImage.aspx");
        guest.Upload("Button1", "ProfilePicUpload", "guest.png", Png);
        // A signed-out upload stays on UploadImage.aspx and is answered with the login alert.
        Assert.Equal("UploadImage.aspx", guest.Path);
        Assert.True(guest.Alerted("Please Login..."));
    }

    [Fact]
    public void PlainPagesOpen()
    {
        var browser = new Browser();
        // Each page must show its title as an h1 heading.
        foreach (var (page, title) in new[] { ("ContactUs.aspx", "Contact us"), ("Downloads.aspx", "Downloads"), ("Gallery.aspx", "Gallery"), ("TopicTitle.aspx", "Topic titles") })
            Assert.Contains("<h1>" + title + "</h1>", browser.Get(page));
    }
}
