using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace galtanex.QuickAction.Tests
{
    /// <summary>The template download, served by the tests' own server at the address of App.config.</summary>
    public class NowActionsTests
    {
        /// <summary>Serves one template list (or 404 when it is null) on 127.0.0.1:8766.</summary>
        private sealed class TemplateServer : IDisposable
        {
            /// <summary>
            /// Answers one request on a background thread, then stops serving.
            /// </summary>
            private readonly HttpListener _Listener = new HttpListener();
            /// <summary>
            /// Set only after the response has been sent, so a test can tell that the request was
            /// served before it judges the result.
            /// </summary>
            public readonly ManualResetEvent Requested = new ManualResetEvent(false);

            public TemplateServer(string template)
            {
                // The prefix must match the address the program downloads from, trailing slash
                // included.
                _Listener.Prefixes.Add("http://127.0.0.1:8766/");
                _Listener.Start();
                // The thread serves at most one request. It is a background thread, so a request
                // that never comes does not keep the test process alive.
                new Thread(() =>
                {
                    // Closing the listener while GetContext is waiting raises
                    // HttpListenerException; it is caught so the thread simply ends.
                    try
                    {
                        var context = _Listener.GetContext();
                        if (template == null)
                        {
                            // A null template gives a 404 response, which is how the
                            // failed-download case is produced.
                            context.Response.StatusCode = 404;
                        }
                        else
                        {
                            var body = Encoding.UTF8.GetBytes(template);
                            context.Response.OutputStream.Write(body, 0, body.Length);
                        }
                        context.Response.Close();
                        Requested.Set();
                    }
                    catch (HttpListenerException)
                    {
                    }
                }) { IsBackground = true }.Start();
            }

            public void Dispose()
            {
                // Closing the listener also ends a GetContext that is still waiting.
                _Listener.Close();
            }
        }

        private static string Template(params string[] actions)
        {
            // Wraps the actions in the document shape the program reads.
            return "<QuickAction><Version>1.0</Version><Settings><Actions>" + string.Concat(actions) + "</Actions></Settings></QuickAction>";
        }

        private static string TemplateAction(string guid, string name, string type = "User", string uri = "http://example.test/?q={0}", bool enable = true)
        {
            // Concatenating the bool writes "True" or "False" into the Enable element.
            return "<Action><Guid>" + guid + "</Guid><Type>" + type + "</Type><Name>" + name + "</Name><Uri>" + uri
                + "</Uri><Arguments></Arguments><Enable>" + enable + "</Enable></Action>";
        }

        [Fact]
        public void DownloadedTemplateActionsAppearInTheDropDown()
        {
            // The template holds a normal action, a SystemHidden action and a disabled action.
            // Only the first two reach the drop-down.
            using (new TemplateServer(Template(TemplateAction("{1}", "Search"), TemplateAction("{2}", "Hidden", "SystemHidden"), TemplateAction("{3}", "Off", enable: false))))
            {
                Ui.Run(ui =>
                {
                    ui.Start();
                    // The download runs asynchronously, so the test pumps messages until the
                    // drop-down holds two items.
                    Assert.True(Ui.Pump(() => ui.DropDown.DropDownItems.Count == 2));
                    Assert.Equal(new[] { "Search", "Hidden" }, ui.DropDown.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
                    // The first template action becomes the active one.
                    Assert.Equal("Search", ui.DropDown.Text);
                });
            }
        }

        [Fact]
        public void ADownloadThatCannotStartShowsItsOwnError()
        {
            Ui.Run(ui =>
            {
                // A plain file takes the path "galtanex" under the test folder, so the download
                // cannot start there. The error shown must name that path.
                string blocking = Path.Combine(ui.Folder, "galtanex");
                File.WriteAllText(blocking, string.Empty);
                string shown = null;
                Ui.OnMessageBox(text => shown = text);
                ui.Start();
                Assert.True(Ui.Pump(() => shown != null));
                // The blocking file is removed only after the message has appeared.
                File.Delete(blocking);
                Assert.Contains("galtanex", shown);
            });
        }

        /// <summary>
        /// Returns whether NowActionsCompleteEvent fired in time.
        /// </summary>
        private static bool Download(Option option, Activity activity, string template)
        {
            using (new Ui())
            using (var server = new TemplateServer(template))
            using (var completed = new ManualResetEvent(false))
            {
                var nowActions = new NowActions(option, activity);
                nowActions.NowActionsCompleteEvent += (s, e) => completed.Set();
                nowActions.Download();
                // The request must have arrived, so a false return means the event did not fire,
                // not that no request was made.
                Assert.True(server.Requested.WaitOne(10000));
                // When a 404 is expected the event should not fire, and waiting 1 s is enough to
                // see that.
                return completed.WaitOne(template == null ? 1000 : 10000);
            }
        }

        [Fact]
        public void TemplateIsMergedByGuidKeepingWhatTheUserChanged()
        {
            var option = new Option();
            var activity = new Activity();
            // The setup covers each merge rule: {DEL} was deleted by the user, {ED} was edited,
            // {UP} was changed locally without being marked edited, and {X} shares a name but not
            // a Guid with the template's {Y}.
            activity.DeletedActions.Add("{DEL}");
            option.Actions.Add(new Action(option) { Guid = "{ED}", Name = "Mine", Uri = "mine", Edited = true });
            option.Actions.Add(new Action(option) { Guid = "{UP}", Name = "Old", Type = "UserHidden", Enable = false, HotKey = Keys.Control | Keys.Q });
            option.Actions.Add(new Action(option) { Guid = "{X}", Name = "Same", Uri = "same" });

            Assert.True(Download(option, activity, Template(
                TemplateAction("{DEL}", "Deleted"),
                TemplateAction("{ED}", "Theirs"),
                TemplateAction("{UP}", "New", "System", "http://new/?q={0}"),
                TemplateAction("{Y}", "Same"),
                TemplateAction("{NEW}", "Fresh"))));

            var actions = option.Actions.Cast<Action>().ToList();
            // Tracing the template: "Deleted" is skipped because its Guid is listed as deleted,
            // and {ED} stays "Mine". {UP} takes the new name, Type and Uri but keeps its local
            // Enable and HotKey. Only one "Same" remains, still with its own Uri, and "Fresh" is
            // appended last.
            Assert.Equal(new[] { "Mine", "New", "Same", "Fresh" }, actions.Select(a => a.Name));
            Assert.Equal("mine", actions[0].Uri);
            Assert.Equal(new object[] { "System", "http://new/?q={0}", false, Keys.Control | Keys.Q },
                new object[] { actions[1].Type, actions[1].Uri, actions[1].Enable, actions[1].HotKey });
            Assert.Equal("same", actions[2].Uri);
            Assert.Equal("{NEW}", actions[3].Guid);
        }

        [Fact]
        public void FailedDownloadLeavesTheActionsAsTheyAre()
        {
            var option = new Option();
            option.Actions.Add(new Action(option) { Guid = "{A}", Name = "A", Uri = "a" });

            // The 404 means the completion event never fires and the existing action stays exactly
            // as it was.
            Assert.False(Download(option, new Activity(), null));

            Assert.Equal(new[] { "A" }, option.Actions.Cast<Action>().Select(a => a.Name));
            Assert.Equal("a", option.Actions[0].Uri);
        }
    }
}
