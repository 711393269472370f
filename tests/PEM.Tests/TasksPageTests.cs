/*
 * End-to-end tests of the Tasks.aspx web form. A shared Site fixture runs start.sh on port 18080
 * and waits until the page answers, and each test then drives the page with WebClient as a
 * browser's postbacks would. Post copies every hidden input of the last page into the form unless
 * the test set that field, so the server sees a continuation of that page. Click names a button
 * and fills the text boxes, and ClickRow fires a row's link through __EVENTTARGET. Tests seed rows
 * straight into the SQLite file with the sqlite3 tool and use random GUID strings as text so their
 * rows don't collide.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace PEM.Tests
{
    /// <summary>
    /// Shared by all tests in TasksPageTests through IClassFixture, so the server starts once for
    /// the class and is stopped in Dispose.
    /// </summary>
    public class Site : IDisposable
    {
        public const string Url = "http://127.0.0.1:18080/Tasks.aspx";
        /// <summary>
        /// Five levels up from the test output directory; both start.sh and the database path are
        /// resolved from here.
        /// </summary>
        public static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.."));
        private readonly Process process;

        public Site()
        {
            var start = new ProcessStartInfo("bash", Path.Combine(Root, "start.sh")) { UseShellExecute = false };
            start.EnvironmentVariables["PORT"] = "18080";
            process = Process.Start(start);
            // Polls once a second; the exception filter catches WebException only while i < 120,
            // so the 121st failure, after about two minutes, escapes and fails the fixture.
            for (int i = 0; ; i++)
            {
                try { new WebClient().DownloadString(Url); return; }
                catch (WebException) when (i < 120) { Thread.Sleep(1000); }
            }
        }

        public void Dispose()
        {
            // Sends kill's default signal to the bash process, then waits for that process to end.
            Process.Start("kill", process.Id.ToString()).WaitForExit();
            process.WaitForExit();
        }
    }

    public class TasksPageTests : IClassFixture<Site>
    {
        /// <summary>
        /// Name prefix of controls inside the master page's content placeholder; form field names
        /// for buttons and text boxes are built from it.
        /// </summary>
        private const string Prefix = "ctl00$ContentPlaceHolder1$";
        /// <summary>
        /// HTML of the last response; Post takes hidden fields from it and ClickRow searches it, so
        /// a test must call Open before either.
        /// </summary>
        private string page;

        private static WebClient Browser()
        {
            var client = new WebClient();
            // Sends a desktop browser user agent so the server treats these requests as coming
            // from such a browser.
            client.Headers[HttpRequestHeader.UserAgent] = "Mozilla/5.0 (X11; Linux x86_64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/120.0 Safari/537.36";
            return client;
        }

        private string Open()
        {
            return page = Browser().DownloadString(Site.Url);
        }

        private string Post(NameValueCollection fields)
        {
            // The pattern expects the attributes in the order name, id, value; values are
            // HTML-decoded because the form must post the raw text.
            foreach (Match hidden in Regex.Matches(page, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]+\" value=\"([^\"]*)\""))
            {
                // Fields the caller already set, such as __EVENTTARGET from ClickRow, are not
                // overwritten by the page's empty hidden input.
                if (fields[hidden.Groups[1].Value] == null) fields[hidden.Groups[1].Value] = WebUtility.HtmlDecode(hidden.Groups[2].Value);
            }
            return page = Encoding.UTF8.GetString(Browser().UploadValues(Site.Url, fields));
        }

        private string Click(string button, string title = null, string description = null)
        {
            // The button's name present as a form key is what marks it as the clicked button.
            var fields = new NameValueCollection { { Prefix + button, button } };
            if (title != null) fields[Prefix + "TextBoxTitle"] = title;
            if (description != null) fields[Prefix + "TextBoxDescription"] = description;
            return Post(fields);
        }

        private string ClickRow(string title, string link)
        {
            // Cuts the page from the row's heading onward, so the first matching link after it
            // belongs to that row; if the title is absent IndexOf gives -1 and Substring throws.
            var row = page.Substring(page.IndexOf("<h3>" + title + "</h3>"));
            // Quotes inside the rendered href appear as &#39;, so the group captures the postback
            // target, a control name ending in $ and the link's id.
            var target = Regex.Match(row, "__doPostBack\\(&#39;([^&]+\\$" + link + ")&#39;").Groups[1].Value;
            return Post(new NameValueCollection { { "__EVENTTARGET", target } });
        }

        private static void Insert(string title, string description)
        {
            // Title and description are bound through .param set rather than written into the
            // INSERT; they sit in single quotes, which GUID strings never contain.
            var sqlite = Process.Start(new ProcessStartInfo("sqlite3", string.Join(" ",
                Path.Combine(Site.Root, "src/PEM/App_Data/PersonalExpenseDB.sqlite"),
                "\".param set :title '" + title + "'\"", "\".param set :description '" + description + "'\"",
                "\"INSERT INTO Task (Title, Description) VALUES (:title, :description)\"")) { UseShellExecute = false });
            sqlite.WaitForExit();
        }

        private static string Unique()
        {
            // Format N gives 32 hex digits without dashes, so the text is unique and needs no
            // escaping in HTML or regex patterns.
            return Guid.NewGuid().ToString("N");
        }

        [Fact]
        public void ListShowsSavedTasksInsideTheMasterPage()
        {
            string title = Unique(), description = Unique();
            Insert(title, description);

            // The task must appear after the master page's form tag, its title in an h3 followed
            // by its description in a p.
            Assert.Matches("<form [^>]*id=\"ctl00_form1\"[\\s\\S]*<h3>" + title + "</h3>\\s*<p>" + description + "</p>", Open());
        }

        [Fact]
        public void AddStoresTheTaskAndClearsTheForm()
        {
            string title = Unique(), description = Unique();
            Open();
            // Opens the add form first so the Save click posts with that page's view state.
            Click("ButtonAddNewTask");

            Assert.Contains("<h3>" + title + "</h3>", Click("ButtonSave", title, description));
            Assert.Contains("<p>" + description + "</p>", Open());
            Click("ButtonAddNewTask");
            Assert.Matches("<input type=\"text\" name=\"" + Regex.Escape(Prefix) + "TextBoxTitle\"", page);
        }

        [Fact]
        public void EditChangesTheTaskInPlace()
        {
            string title = Unique(), description = Unique(), newTitle = Unique();
            Insert(title, description);
            Open();

            ClickRow(title, "LinkButtonEdit");
            // Edit must fill the title box's value and the description textarea from the stored
            // row.
            Assert.Contains("value=\"" + title + "\"", page);
            Assert.Contains(description + "</textarea>", page);
            Click("ButtonSave", newTitle, description);

            Assert.DoesNotContain(title, Open());
            // A single match shows the edit changed the row instead of adding a second one with
            // the same description.
            Assert.Single(Regex.Matches(page, "<p>" + description + "</p>"));
            Assert.Contains("<h3>" + newTitle + "</h3>", page);
        }

        [Fact]
        public void DeleteRemovesTheTask()
        {
            string title = Unique(), description = Unique();
            Insert(title, description);
            Open();

            // The delete postback's own response must already drop the task, not only a later GET.
            Assert.DoesNotContain(title, ClickRow(title, "LinkButtonDelete"));
            Assert.DoesNotContain(title, Open());
        }

        [Fact]
        public void CancelReturnsToTheListAndStoresNothing()
        {
            string title = Unique(), kept = Unique();
            Insert(kept, kept);
            Open();
            Click("ButtonAddNewTask");

            // Cancel must bring back the list, recognised by its add button, and discard the typed
            // text.
            Assert.Contains("ButtonAddNewTask", Click("ButtonCancel", title, title));
            Assert.DoesNotContain(title, Open());
            // Cancelling out of an edit and then adding must still insert a new row and keep the
            // earlier task listed.
            ClickRow(kept, "LinkButtonEdit");
            Click("ButtonCancel");
            Click("ButtonAddNewTask");
            Assert.Contains("<h3>" + kept + "</h3>", Click("ButtonSave", title, title));
        }

        [Fact]
        public void FormBindsARequiredFieldValidatorToTitleAndDescription()
        {
            Open();
            Click("ButtonAddNewTask");

            // Checks the rendered validator script, which binds each validator to a text box by
            // its client id.
            Assert.Contains("RequiredFieldValidator1.controltovalidate = \"ctl00_ContentPlaceHolder1_TextBoxTitle\"", page);
            Assert.Contains("RequiredFieldValidator2.controltovalidate = \"ctl00_ContentPlaceHolder1_TextBoxDescription\"", page);
        }
    }
}
