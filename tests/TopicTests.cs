/*
 * Gives helpers that create, open and reply to topics on the two boards, and facts that run them
 * through member sessions. A board is a tuple of its list page, its topic page and the description
 * field of its create form. The two boards differ only in those names. CreateTopic returns to the
 * list page. OpenTopic leaves the browser on the topic page, where Reply must then be called.
 * Unique keeps topic names from clashing with rows left by earlier runs.
 */
using System;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

public class TopicTests
{
    // A board: its list page, its topic page, and the description field of its create page.
    public static readonly (string List, string Topic, string Description) Random = ("Random_Stuff.aspx", "ShowTopicContent.aspx", "desctxt");
    public static readonly (string List, string Topic, string Description) Main = ("MainStuff.aspx", "MainShowTopicContent.aspx", "DesTextBox");

    /// <summary>
    /// ImageButton8 on the list page leads to the create form. After Create, the site must return
    /// to the list page. The name is returned so the result can be passed straight on.
    /// </summary>
    public static string CreateTopic(Browser member, (string List, string Topic, string Description) board, string name)
    {
        member.Get(board.List);
        member.Click("ImageButton8");
        member.Submit(("TopicTextBox", name), (board.Description, "About " + name), ("ContentTextBox", "Content of " + name), ("Button1", "Create"));
        Assert.Equal(board.List, member.Path);
        return name;
    }

    // Goes through the list's pages to the topic's row, clicks its Show and returns the list page it was on.
    public static string OpenTopic(Browser member, (string List, string Topic, string Description) board, string name)
    {
        member.Get(board.List);
        // Page 1 comes from Get; the loop then posts Page$2, Page$3 and so on until the topic's
        // name cell appears.
        for (int page = 2; !member.Html.Contains("<td>" + name + "</td>"); page++)
            member.PostBack("GridView1", "Page$" + page);
        // Kept because the postback below replaces Html; the caller checks the author column in
        // this copy.
        string list = member.Html;
        // A non-greedy match across lines finds the first __doPostBack target after the name cell,
        // which is the Show link of that row.
        member.PostBack(Regex.Match(WebUtility.HtmlDecode(list), "<td>" + Regex.Escape(name) + @"</td>.*?__doPostBack\('([^']*)'", RegexOptions.Singleline).Groups[1].Value);
        Assert.Equal(board.Topic, member.Path);
        Assert.Contains("<span id=\"TopicNameLabel\">" + name + "</span>", member.Html);
        Assert.Contains("Content of " + name, member.Html);
        return list;
    }

    public static void Reply(Browser member, string text)
    {
        // Must be called on a topic page. ImageButton8 brings up the reply box txtb1, and
        // ImageButton1 sends the reply.
        member.Click("ImageButton8");
        member.Submit(("txtb1", text), ("ImageButton1.x", "1"));
    }

    public static string Unique(string name)
    {
        // Adds the first 8 hex digits of a Guid, as in "Random 3f2a9c1b".
        return name + " " + Guid.NewGuid().ToString("N").Substring(0, 8);
    }

    [Fact]
    public void SignedOutMemberMustLogInToCreate()
    {
        var guest = new Browser();
        guest.Get("Random_Stuff.aspx");
        guest.Click("ImageButton8");
        Assert.True(guest.Alerted("You should login first"));
    }

    [Fact]
    public void NewRandomTopicIsListedWithAuthorAndOpens()
    {
        var member = Browser.Member("Randomer");
        string name = CreateTopic(member, Random, Unique("Random"));
        // The row on the list page must hold the name, followed by the author's full name from
        // SignUp's default last name.
        Assert.Contains("<td>" + name + "</td><td>Randomer Tester</td>", OpenTopic(member, Random, name));
    }

    [Fact]
    public void NewMainTopicIsListedWithAuthorAndOpens()
    {
        var member = Browser.Member("Mainer");
        string name = CreateTopic(member, Main, Unique("Main"));
        Assert.Contains("<td>" + name + "</td><td>Mainer Tester</td>", OpenTopic(member, Main, name));
    }

    [Fact]
    public void TopicListShowsTheRestOnTheNextPage()
    {
        var member = Browser.Member("Prolific");
        string[] names = Enumerable.Range(1, 6).Select(i => CreateTopic(member, Random, Unique("Paged"))).ToArray();
        member.Get("Random_Stuff.aspx");
        // After six new topics, the last one created must not be on the first list page, so
        // OpenTopic has to page forward to reach it.
        Assert.DoesNotContain(names[5], member.Html);
        OpenTopic(member, Random, names[5]);
    }

    [Fact]
    public void RandomRepliesShowNameAndPictureAndPage()
    {
        var member = Browser.Member("Replier");
        string name = CreateTopic(member, Random, Unique("Answered"));
        OpenTopic(member, Random, name);
        for (int i = 1; i <= 6; i++)
            Reply(member, "Reply number " + i);
        Assert.Equal("ShowTopicContent.aspx", member.Path);
        // Newlines are removed so that the picture, the replier's first name and the first reply's
        // text can match as one run.
        Assert.Matches("no-profile-image.png.*?Replier</td><td>Reply number 1</td>", member.Html.Replace("\n", ""));
        Assert.DoesNotContain("Reply number 6", member.Html);
        // The second page of replies must hold the sixth reply and still show the topic's name
        // label.
        member.PostBack("GridView1", "Page$2");
        Assert.Contains("Reply number 6", member.Html);
        Assert.Contains("<span id=\"TopicNameLabel\">" + name + "</span>", member.Html);
    }

    [Fact]
    public void MainReplyShowsUnderTopic()
    {
        var member = Browser.Member("Mainreplier");
        string name = CreateTopic(member, Main, Unique("Main answered"));
        OpenTopic(member, Main, name);
        Reply(member, "A main reply");
        Assert.Equal("MainShowTopicContent.aspx", member.Path);
        Assert.Contains("<td>Mainreplier</td><td>A main reply</td>", member.Html);
    }

    [Fact]
    public void HomeLinksOpenLastAnsweredTopicOfEachBoard()
    {
        var member = Browser.Member("Recent");
        string random = CreateTopic(member, Random, Unique("Recent random"));
        OpenTopic(member, Random, random);
        Reply(member, "Latest random reply");
        string main = CreateTopic(member, Main, Unique("Recent main"));
        OpenTopic(member, Main, main);
        Reply(member, "Latest main reply");

        member.Get("Home.aspx");
        // LinkButton5 must open the Random board's last answered topic, and LinkButton4 the Main
        // board's.
        member.PostBack("LinkButton5");
        Assert.Equal("ShowTopicContent.aspx", member.Path);
        Assert.Contains("<span id=\"TopicNameLabel\">" + random + "</span>", member.Html);
        member.Get("Home.aspx");
        member.PostBack("LinkButton4");
        Assert.Equal("MainShowTopicContent.aspx", member.Path);
        Assert.Contains("<span id=\"TopicNameLabel\">" + main + "</span>", member.Html);
    }

    [Fact]
    public void ShowRecentEachListsLatestReplyOfEachTopic()
    {
        var member = Browser.Member("Eacher");
        string first = CreateTopic(member, Random, Unique("First"));
        string second = CreateTopic(member, Random, Unique("Second"));
        OpenTopic(member, Random, first);
        Reply(member, "one");
        Reply(member, "two");
        OpenTopic(member, Random, second);
        Reply(member, "three");

        member.Get("ShowRecentEach.aspx");
        // Reads the pairs of numeric cells as topic and latest-reply numbers, newest reply first.
        // The second topic, answered last with "three", must be the first row, and the first
        // topic, whose latest reply is "two", the second row. For example, (41, 103) must be
        // followed by (40, 102).
        var rows = Regex.Matches(member.Html, @"<td>(\d+)</td><td>(\d+)</td>")
            .Select(m => (Topic: int.Parse(m.Groups[1].Value), Latest: int.Parse(m.Groups[2].Value)))
            .OrderByDescending(r => r.Latest).ToArray();
        Assert.Equal(rows[0].Topic - 1, rows[1].Topic);
        Assert.Equal(rows[0].Latest - 1, rows[1].Latest);
    }
}
