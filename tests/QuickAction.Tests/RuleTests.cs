/*
 * Tests of the rules the jobs rest on: the recent-text list, cloning and picking the active
 * action, loading and saving the settings file, hex byte values, hot key modifiers and the hot key
 * input box. The settings tests go through temporary files. The input box test drives protected
 * key handlers through Ui.Call.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using SOLNERIX.UI;
using SOLNERIX.XML;
using Xunit;

namespace galtanex.QuickAction.Tests
{
    /// <summary>The rules that the jobs rest on.</summary>
    public class RuleTests
    {
        [Fact]
        public void RecentlyTextsKeepsEachTextOnceNewestFirstWithinMaxCount()
        {
            var texts = new RecentlyTexts(new Activity()) { MaxCount = 3 };
            // The padded " a " counts as the same text as "a": after a, b, c the list reads c, b,
            // a, and adding "a" moves it to the front as a, c, b rather than adding a fourth
            // entry.
            texts.Add(" a ");
            texts.Add("b");
            texts.Add("c");
            texts.Add("a");
            Assert.Equal(new[] { "a", "c", "b" }, texts.Cast<string>());

            // A fourth distinct text pushes out the oldest, b.
            texts.Add("d");
            Assert.Equal(new[] { "d", "a", "c" }, texts.Cast<string>());

            // A blank text adds nothing, and lowering MaxCount to 2 trims the existing list at
            // once, dropping c.
            texts.Add("  ");
            texts.MaxCount = 2;
            Assert.Equal(new[] { "d", "a" }, texts.Cast<string>());

            // With IsAddRecently off the list is expected to be empty after Add, so d and a are
            // gone as well.
            texts.IsAddRecently = false;
            texts.Add("e");
            Assert.Empty(texts.Cast<string>());
        }

        [Fact]
        public void ActionsCloneIsIndependentAndActiveFallsBackToTheFirst()
        {
            var option = new Option();
            option.Actions.Add(new Action(option) { Name = "A" });
            option.Actions.Add(new Action(option) { Name = "B" });
            // A name that matches no action leaves ActiveAction on the first action.
            option.Actions.ActiveName = "missing";
            Assert.Equal("A", option.Actions.ActiveAction.Name);

            option.Actions.ActiveName = "B";
            // The clone must be deep: renaming and removing in it leave the original's names,
            // count and active action as they were.
            var clone = option.Actions.Clone();
            clone[0].Name = "changed";
            clone.Remove(clone[1]);
            Assert.Equal(new[] { "A", "B" }, option.Actions.Cast<Action>().Select(a => a.Name));
            Assert.Equal("B", option.Actions.ActiveAction.Name);
        }

        /// <summary>
        /// LoadContents reads from a path, so the XML goes through a temporary file.
        /// </summary>
        private static Option Load(string xml)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, xml);
            var option = new Option();
            new SettingFile(new Activity(), option).LoadContents(path);
            File.Delete(path);
            return option;
        }

        [Fact]
        public void SettingFileLoadingRules()
        {
            Assert.Throws<XmlException>(() => Load("<Other><Settings /></Other>"));

            // The first action has no Guid and the second repeats the name A. The test expects
            // only the first to be kept, with a generated Guid of 36 uppercase hex digits and
            // dashes in braces, and an empty ActiveName. ShowTopMost and ReverseOpacity under
            // General land on View.
            var option = Load("<QuickAction><Settings><Actions><Active>A</Active>"
                + "<Action><Name>A</Name><Uri>first</Uri><Enable>True</Enable></Action>"
                + "<Action><Guid>{G}</Guid><Name>A</Name><Uri>second</Uri></Action></Actions>"
                + "<General><ShowTopMost>True</ShowTopMost><ReverseOpacity>35</ReverseOpacity></General></Settings></QuickAction>");
            Assert.Equal(1, option.Actions.Count);
            Assert.Equal("first", option.Actions[0].Uri);
            Assert.Matches("^{[0-9A-F-]{36}}$", option.Actions[0].Guid);
            Assert.Equal(string.Empty, option.Actions.ActiveName);
            Assert.True(option.View.ShowTopMost);
            Assert.Equal(35, option.View.ReverseOpacity);
        }

        [Fact]
        public void SettingFileSavingRules()
        {
            // The folder does not exist yet, so the save must create it.
            string path = Path.Combine(Path.GetTempPath(), "QuickActionSave-" + Guid.NewGuid().ToString("N"), "Settings.xml");
            var activity = new Activity();
            var option = new Option();
            new SettingFile(activity, option).SaveContents(path);
            // Even with no actions, an empty Active element is written.
            Assert.Equal(string.Empty, XDocument.Load(path).Descendants("Active").Single().Value);

            activity.Location = new System.Drawing.Point(3, 4);
            activity.RecentlyTexts.Add("text");
            activity.DeletedActions.Add("{D}");
            option.Actions.Add(new Action(option) { Guid = "{H}", Name = "Hidden", Type = "SystemHidden", Uri = "secret", HotKey = Keys.Control | Keys.H });
            option.Actions.Add(new Action(option) { Guid = "{U}", Name = "User", Type = "User", Uri = "/bin/echo", Arguments = "{0}", Enable = false, Edited = true });
            option.Actions.ActiveName = "User";
            option.Clipboard.WatchingTime = 700;
            option.General.ShowVersionUpMessage = false;
            new SettingFile(activity, option).SaveContents(path);

            var loadedActivity = new Activity();
            var loaded = new Option();
            new SettingFile(loadedActivity, loaded).LoadContents(path);
            // The SystemHidden action's Uri loads back empty, while its HotKey survives.
            Assert.Equal(string.Empty, loaded.Actions[0].Uri);
            Assert.Equal(Keys.Control | Keys.H, loaded.Actions[0].HotKey);
            var user = loaded.Actions[1];
            Assert.Equal(new object[] { "{U}", "User", "/bin/echo", "{0}", false, true },
                new object[] { user.Guid, user.Type, user.Uri, user.Arguments, user.Enable, user.Edited });
            Assert.Equal("User", loaded.Actions.ActiveName);
            Assert.Equal(700, loaded.Clipboard.WatchingTime);
            Assert.False(loaded.General.ShowVersionUpMessage);
            // Activity state travels in the same file: location, recent texts and deleted action
            // ids.
            Assert.Equal(new System.Drawing.Point(3, 4), loadedActivity.Location);
            Assert.Equal(new[] { "text" }, loadedActivity.RecentlyTexts.Cast<string>());
            Assert.Equal(new[] { "{D}" }, loadedActivity.DeletedActions);
            Directory.Delete(Path.GetDirectoryName(path), true);
        }

        [Fact]
        public void XmlFileByteArraysRoundTripAsHex()
        {
            // Each byte becomes two uppercase hex digits, so 0x0A, 0xFF, 0x00 gives "0AFF00", and
            // loading fills a new array through the ref argument.
            var element = XmlFile.SaveElementValue("Bytes", new byte[] { 0x0A, 0xFF, 0x00 });
            Assert.Equal("0AFF00", element.Value);
            byte[] bytes = null;
            XmlFile.LoadElementValue(element, ref bytes);
            Assert.Equal(new byte[] { 0x0A, 0xFF, 0x00 }, bytes);
        }

        [Fact]
        public void KeyInfoGivesWindowsModifierBits()
        {
            // Control with Shift gives 6, Alt alone 1, and a plain key 0; the key itself adds no
            // bits.
            Assert.Equal(6, new KeyInfo(Keys.Control | Keys.Shift | Keys.A).NativeModifiers);
            Assert.Equal(1, new KeyInfo(Keys.Alt | Keys.F1).NativeModifiers);
            Assert.Equal(0, new KeyInfo(Keys.Q).NativeModifiers);
            Assert.True(new KeyInfo(Keys.Control | Keys.LWin).ContainWindows);
            Assert.False(new KeyInfo(Keys.Control | Keys.Back).ContainWindows);
        }

        [Fact]
        public void HotKeyManegerCanBeCreatedAgainOnceDisposed()
        {
            // Instance is static, so it is cleared first; after one manager is disposed, a new one
            // must become Instance again.
            HotKeyManeger.Instance = null;
            new HotKeyManeger().Dispose();
            var manager = new HotKeyManeger();
            Assert.Same(manager, HotKeyManeger.Instance);
            manager.Dispose();
        }

        [Fact]
        public void HotKeyInputControlKeepsOnlyAModifiedKey()
        {
            var input = new HotKeyInputControl();
            // Sends a key down and then up, as a press would, and returns what the box kept.
            Keys Press(Keys keys)
            {
                Ui.Call(input, "OnKeyDown", new KeyEventArgs(keys));
                Ui.Call(input, "OnKeyUp", new KeyEventArgs(keys));
                return input.Keys;
            }

            // The text lists the modifiers in the fixed order Ctrl, Alt, Shift.
            Assert.Equal(Keys.Shift | Keys.Alt | Keys.Control | Keys.F3, Press(Keys.Shift | Keys.Alt | Keys.Control | Keys.F3));
            Assert.Equal("Ctrl+Alt+Shift+F3", input.Text);
            Ui.Call(input, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.S));
            // A key message passed to ProcessKeyMessage between down and up must leave the text as
            // Ctrl+S.
            Ui.Call(input, "ProcessKeyMessage", Message.Create(IntPtr.Zero, 0x102, new IntPtr(0x13), IntPtr.Zero));
            Ui.Call(input, "OnKeyUp", new KeyEventArgs(Keys.Control | Keys.S));
            Assert.Equal("Ctrl+S", input.Text);
            // A key with no modifier is dropped, and so is a modifier alone, which also clears the
            // text.
            Assert.Equal(Keys.None, Press(Keys.A));
            Assert.Equal(Keys.None, Press(Keys.Control | Keys.ControlKey));
            Assert.Equal(string.Empty, input.Text);
        }
    }
}
