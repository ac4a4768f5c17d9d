/*
 * Runs the main window on an STA thread of its own with a private settings folder, pumping
 * messages by hand instead of through Application.Run. A test body gets a Ui from Run, writes
 * settings with WriteSettings and ProgramAction, calls Start, then polls with Pump, Ran or Copy.
 * OnDialog and OnMessageBox set timers that answer modal windows. Get and Call reach private
 * members by reflection.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SOLNERIX.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace galtanex.QuickAction.Tests
{
    /// <summary>
    /// Runs the program's forms as a user meets them: on an STA thread, with a settings folder of
    /// the test's own, and answers the modal dialogs that the program opens.
    /// </summary>
    internal sealed class Ui : IDisposable
    {
        /// <summary>
        /// A new folder for each Ui, so runs never share settings or output files.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "QuickActionTest-" + Guid.NewGuid().ToString("N"));
        public MainForm Form;

        public Ui()
        {
            Directory.CreateDirectory(Folder);
            // The variable is process-wide, one reason tests are not run in parallel.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Folder);
        }

        public string SettingsPath => Path.Combine(Folder, "galtanex", "QuickAction", "Settings.xml");

        /// <summary>Runs the body on a thread of its own, as Program.Main runs the program.</summary>
        public static void Run(Action<Ui> body)
        {
            Exception error = null;
            // Exceptions are caught and stored here so they can be rethrown on the test's own
            // thread.
            var thread = new Thread(() =>
            {
                using (var ui = new Ui())
                {
                    try { body(ui); }
                    catch (Exception e) { error = e; }
                }
            });
            // Background, so a thread stuck in a modal loop cannot keep the process alive once
            // Join gives up after 60 seconds.
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(60000), "the forms did not return (a message box left open?)");
            if (error != null)
            {
                // The original exception, with its stack trace, is kept as the inner exception.
                throw new Exception(error.Message, error);
            }
        }

        public void WriteSettings(string actions, string general = "", string view = "", string clipboard = "", string activity = "")
        {
            Directory.CreateDirectory(Path.GetDirectoryName(SettingsPath));
            // RunAutomaticallyWhenYouStartWindows False and WatchingTime 100 come first; the
            // caller's elements are appended after them.
            File.WriteAllText(SettingsPath, "<QuickAction><Version>1.0</Version><Activity>" + activity + "</Activity><Settings><General>"
                + "<RunAutomaticallyWhenYouStartWindows>False</RunAutomaticallyWhenYouStartWindows>" + general
                + "</General><Actions>" + actions + "</Actions><View>" + view + "</View><Clipboard><WatchingTime>100</WatchingTime>"
                + clipboard + "</Clipboard></Settings></QuickAction>");
        }

        /// <summary>An action that writes the text it runs on to a file named after it.</summary>
        public string ProgramAction(string name, string type = "User", bool enable = true, string guid = null, int hotKey = 0)
        {
            // The quoted "{0}" after the script becomes $0 of sh -c, so printf writes that
            // argument to Output(name). The Guid defaults to the name in braces.
            return "<Action><Guid>" + (guid ?? "{" + name + "}") + "</Guid><Type>" + type + "</Type><Name>" + name + "</Name><Uri>/bin/sh</Uri>"
                + "<Arguments>-c \"printf %s \\\"$0\\\" > '" + Output(name) + "'\" \"{0}\"</Arguments><Enable>" + enable + "</Enable><HotKey>" + hotKey + "</HotKey></Action>";
        }

        public string Output(string actionName) => Path.Combine(Folder, actionName + ".out");

        /// <summary>Waits for the action's program to write its text.</summary>
        public string Ran(string actionName)
        {
            string path = Output(actionName);
            // Waits up to five seconds for a non-empty file; returns null if none appeared.
            Pump(() => File.Exists(path) && new FileInfo(path).Length > 0);
            return File.Exists(path) ? File.ReadAllText(path) : null;
        }

        /// <summary>Copies the text and waits until the main window has taken it.</summary>
        public void Copy(string text)
        {
            System.Windows.Forms.Clipboard.SetText(text);
            // Compares with the trimmed text; the test fails if it has not arrived within five
            // seconds.
            Assert.True(Pump(() => Get<string>(Form, "_ClipBoardText") == text.Trim()));
        }

        /// <summary>Creates and shows the main window as Program does.</summary>
        public MainForm Start()
        {
            // Clears the static hot key manager left by an earlier start, then pumps 300 ms of
            // messages so the shown form can finish starting.
            HotKeyManeger.Instance = null;
            Form = new MainForm();
            Form.Show();
            Pump(() => false, 300);
            return Form;
        }

        public static bool Pump(Func<bool> until, int milliseconds = 5000)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            // DoEvents stands in for the missing message loop; the final call to until gives the
            // caller the result at the deadline.
            while (!until() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return until();
        }

        /// <summary>Answers the next visible form of type T that the program opens.</summary>
        public static void OnDialog<T>(Action<T> answer, Func<Form, bool> which = null) where T : Form
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            // Ticks keep firing while a modal dialog runs its own message loop, so the dialog can
            // be found.
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form is T dialog && dialog.Visible && (which == null || which(form)))
                    {
                        // Disposing first stops further ticks, so one form is answered; returning
                        // at once avoids iterating OpenForms after answer may have closed it.
                        timer.Dispose();
                        answer(dialog);
                        return;
                    }
                }
            };
            timer.Start();
        }

        /// <summary>Closes the next message box and hands on its text.</summary>
        public static void OnMessageBox(Action<string> answer)
        {
            OnDialog<Form>(box =>
            {
                answer((string)Get(box, "msgbox_text"));
                box.Close();
            }, form => form.GetType().Name == "MessageBoxForm");
        }

        public static object Get(object target, string field)
        {
            // Walks up the base types, because a base class's private fields are not found through
            // the derived type.
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                var info = type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (info != null)
                {
                    return info.GetValue(target);
                }
            }
            throw new MissingFieldException(target.GetType().Name, field);
        }

        public static T Get<T>(object target, string field) => (T)Get(target, field);

        public static object Call(object target, string method, params object[] arguments)
        {
            // Looks the method up by name only, so an overloaded name would make the lookup
            // ambiguous.
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, arguments);
        }

        /// <summary>
        /// These read private fields of Form, so Start must have run first.
        /// </summary>
        public Option Option => Get<Option>(Form, "_Option");
        public Activity Activity => Get<Activity>(Form, "_Activity");
        public ToolStripDropDownButton DropDown => Get<ToolStripDropDownButton>(Form, "_DropDownButton_SelectActionName");

        public void Dispose()
        {
            if (Form != null && !Form.IsDisposed)
            {
                Form.Close();
                Form.Dispose();
            }
            // Handles messages left by closing before the thread ends.
            Application.DoEvents();
        }
    }
}
