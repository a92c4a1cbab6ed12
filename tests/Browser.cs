/*
 * Acts as a browser on the running site for the tests. Each Browser keeps its own cookie session
 * and remembers the last page's HTML and path. Submit rebuilds that page's form, with the values
 * the page filled in, and overrides the fields a test names before posting it back to the same
 * path. Click, PostBack and Upload are built on the same form reading. SignUp, SignIn and Member
 * chain these calls into whole member journeys. Get must come before any post, because posts go to
 * the current Path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Uses the running site (FORUM_URL) as a browser does: keeps the session cookie and posts a
// page's form back with every field it holds, as the page filled it, and the fields a test sets.
public class Browser
{
    /// <summary>
    /// Read once per process; when FORUM_URL is unset, a local default is used.
    /// </summary>
    static readonly Uri Site = new Uri(Environment.GetEnvironmentVariable("FORUM_URL") ?? "http://127.0.0.1:8081/");
    /// <summary>
    /// A cookie container per instance keeps one session per Browser, so two Browsers act as two
    /// separate visitors.
    /// </summary>
    readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = Site };

    /// <summary>
    /// Html and Path are replaced by Read after every request; a later Submit posts to this Path
    /// with fields parsed from this Html.
    /// </summary>
    public string Html { get; private set; }
    public string Path { get; private set; }

    public string Get(string path)
    {
        return Read(client.GetAsync(path).Result);
    }

    // Posts the form back; a field named "X.x" is the click on image button X.
    public string Submit(params (string Name, string Value)[] fields)
    {
        // Test values override the page's values, and fields the page lacks are added. For
        // example, ("ImageButton8.x", "1") also sets "ImageButton8.y" to "1", so both coordinates
        // of an image click are sent.
        var form = FormFields();
        foreach (var (name, value) in fields)
        {
            form[name] = value;
            if (name.EndsWith(".x"))
                form[name.Substring(0, name.Length - 1) + "y"] = "1";
        }
        return Read(client.PostAsync(Path, new FormUrlEncodedContent(form)).Result);
    }

    public string Click(string imageButton)
    {
        return Submit((imageButton + ".x", "1"));
    }

    public string PostBack(string target, string argument = "")
    {
        // These are the ASP.NET hidden fields read on a postback; every other field, including the
        // hidden view state, comes from the page.
        return Submit(("__EVENTTARGET", target), ("__EVENTARGUMENT", argument));
    }

    public string Upload(string button, string fileField, string fileName, byte[] content)
    {
        // Every field is sent as a multipart part. The button is sent with its own name as its
        // value, and the file part carries the given file name and bytes.
        var body = new MultipartFormDataContent();
        foreach (var field in FormFields())
            body.Add(new StringContent(field.Value), field.Key);
        body.Add(new StringContent(button), button);
        body.Add(new ByteArrayContent(content), fileField, fileName);
        return Read(client.PostAsync(Path, body).Result);
    }

    public bool Alerted(string text)
    {
        // Matches only when the text appears inside an alert('...') string before any apostrophe.
        // The text is escaped, so a dot in "Please Login..." must match literally.
        return Regex.IsMatch(Html, @"alert\('[^']*" + Regex.Escape(text));
    }

    Dictionary<string, string> FormFields()
    {
        var form = new Dictionary<string, string>();
        // Only double-quoted attributes are read. A tag without a name is skipped. Submit, image
        // and file inputs are left out, so only the button a test names is sent. Radios and
        // checkboxes count only when their tag contains "checked". When two inputs share a name,
        // the later one wins.
        foreach (Match input in Regex.Matches(Html, @"<input\b[^>]*>"))
        {
            var attributes = Regex.Matches(input.Value, @"(\w+)=""([^""]*)""")
                .ToDictionary(a => a.Groups[1].Value, a => WebUtility.HtmlDecode(a.Groups[2].Value));
            string type = attributes.GetValueOrDefault("type", "text");
            if (!attributes.ContainsKey("name") || type == "submit" || type == "image" || type == "file"
                || ((type == "radio" || type == "checkbox") && !input.Value.Contains("checked")))
                continue;
            form[attributes["name"]] = attributes.GetValueOrDefault("value", "");
        }
        // Only textareas whose name comes first and whose text has no '<' are read. Leading line
        // breaks are trimmed, because a browser drops the newline after the opening tag.
        foreach (Match area in Regex.Matches(Html, @"<textarea name=""([^""]*)""[^>]*>([^<]*)</textarea>"))
            form[area.Groups[1].Value] = WebUtility.HtmlDecode(area.Groups[2].Value).TrimStart('\r', '\n');
        return form;
    }

    string Read(HttpResponseMessage response)
    {
        // The body is read before the status is checked, so a failing request reports the page's
        // HTML.
        Html = response.Content.ReadAsStringAsync().Result;
        Assert.True(response.IsSuccessStatusCode, Html);
        // This is the URI after redirects, with the leading slash removed; for example,
        // "/SignIn.aspx" becomes "SignIn.aspx".
        Path = response.RequestMessage.RequestUri.AbsolutePath.TrimStart('/');
        return Html;
    }

    // Signs up a member of a name of its own through SignUp.aspx, birth date picked on the calendar.
    public string SignUp(string firstName, string lastName = "Tester")
    {
        // The Guid in "N" form is 32 hex digits, so the email stays unique across runs and
        // concurrent sign-ups.
        string email = firstName + "." + Guid.NewGuid().ToString("N") + "@example.com";
        Get("SignUp.aspx");
        Click("ImageButton8");
        // After the ImageButton8 click, the page must hold Calendar1 day links. The first numeric
        // argument found is posted back as the birth date. The HTML is decoded first because the
        // apostrophes in the link are encoded.
        PostBack("Calendar1", Regex.Match(WebUtility.HtmlDecode(Html), @"__doPostBack\('Calendar1','(\d+)'\)").Groups[1].Value);
        // TextBox1 gets the same value as PasswordTextBox. The radio value FemaleRadioButton2 is
        // what the profile later shows as "Gender: F".
        Submit(("FirstNameTextBox", firstName), ("LastNameTextBox", lastName), ("Gender", "FemaleRadioButton2"),
            ("AddressTextBox", "1 Test Street"), ("PhoneTextBox", "5551234"), ("EmailTextBox", email),
            ("PasswordTextBox", "secret"), ("TextBox1", "secret"), ("SubmitButton", "Sign up"));
        return email;
    }

    public Browser SignIn(string email, string password = "secret")
    {
        Get("SignIn.aspx");
        Submit(("UserIdTextBox", email), ("PassTextBox", password), ("SignInButton", "Sign in"));
        // Returns this Browser so that a call can chain on, as Member and the tests do.
        return this;
    }

    public static Browser Member(string firstName)
    {
        var browser = new Browser();
        return browser.SignIn(browser.SignUp(firstName));
    }
}
