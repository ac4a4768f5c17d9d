/*
 * Reads and writes the QuickAction settings XML, copying values between the file and two shared
 * objects. An Activity holds window position, recent texts and deleted actions, and an Option
 * holds general, view, clipboard and action settings. LoadContents walks the tree section by
 * section, matching each element by local name, parsing its text through the XmlFile helpers and
 * assigning it into the existing objects, so callers see the loaded state through the references
 * they passed in. SaveContents builds a fresh tree from those objects in the same layout and
 * writes it to disk. Unknown elements are skipped on load, and list groups are cleared before they
 * are refilled.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.IO;
using System.Windows.Forms;
using SOLNERIX.XML;

namespace galtanex.QuickAction
{
    /// <summary>
    /// quickaction.xmlファイルの操作に関するクラスです。
    /// </summary>
    public class SettingFile
    {
        /// <summary>
        /// Both objects are supplied by the caller and changed in place by LoadContents; the
        /// references never change after construction, only the contents of the objects.
        /// </summary>
        private readonly Activity _Activity;
        private readonly Option _Option;
        /// <summary>
        /// Replaced wholesale by each successful load and by each save; it holds the last tree read
        /// or written, not a live view of the settings.
        /// </summary>
        private XDocument _Document;

        /// <summary>
        /// Keeps the caller's Activity and Option instances; nothing is read until LoadContents is
        /// called.
        /// </summary>
        public SettingFile(Activity activity, Option option)
        {
            // Starts as an empty document, so the field is not null before the first load or save.
            _Document = new XDocument();
            _Activity = activity;
            _Option = option;
        }

        /// <summary>
        /// 指定したファイルから設定を読み込みます。
        /// </summary>
        /// <param name="path">quickaction.xmlファイルのパスです。</param>
        public void LoadContents(string path)
        {
            // Only reading and parsing the file is guarded: a missing, locked or malformed file
            // returns quietly and leaves Activity and Option exactly as they were.
            try
            {
                _Document = XDocument.Load(path);
            }
            catch
            {
                return;
            }

            // ルート要素のチェック
            var rootElement = _Document.Root;
            // Once a document has been read, a wrong root is an error rather than a silent skip:
            // the root must exist, be named QuickAction with no namespace, and have at least one
            // child, so an empty QuickAction element also throws an XmlException.
            if (rootElement == null || !rootElement.HasElements || rootElement.Name != "QuickAction")
            {
                throw new XmlException("読み込めない設定ファイルです。");
            }

            // オプション
            foreach (var sectionElement in rootElement.Elements())
            {
                // Sections are matched by local name in document order; any other top-level
                // element, including the Version element that SaveContents writes, matches no case
                // and is skipped. Parse errors from the XmlFile helpers are not caught here, so a
                // bad value throws out of LoadContents after earlier sections have already been
                // applied.
                switch (sectionElement.Name.LocalName)
                {
                    #region アクティビティ
                    // Inside each section, groups are matched the same way, and a section or group
                    // may appear more than once, with each occurrence applied in turn.
                    case "Activity":
                        {
                            foreach (var groupElement in sectionElement.Elements())
                            {
                                switch (groupElement.Name.LocalName)
                                {
                                    case "Location":
                                        {
                                            // A missing X or Y stays 0, and a repeated X or Y
                                            // overwrites the earlier one; Location is assigned
                                            // whenever the group exists, so an empty Location
                                            // group gives the point (0, 0).
                                            int x = 0;
                                            int y = 0;
                                            foreach (var e in groupElement.Elements())
                                            {
                                                switch (e.Name.LocalName)
                                                {
                                                    case "X":
                                                        XmlFile.LoadElementValue(e, ref x);
                                                        break;
                                                    case "Y":
                                                        XmlFile.LoadElementValue(e, ref y);
                                                        break;
                                                }
                                            }
                                            _Activity.Location = new Point(x, y);
                                        }
                                        break;
                                    case "RecentlyTexts":
                                        {
                                            // Clearing first makes the file's list replace the
                                            // in-memory one; when the RecentlyTexts group is
                                            // absent, the existing list is kept untouched.
                                            _Activity.RecentlyTexts.Clear();
                                            // Children are handled in document order, and
                                            // SaveContents writes every Item before IsAddRecently
                                            // and MaxCount, so while the items are being added
                                            // those two properties still hold the values they had
                                            // before this load.
                                            foreach (var e in groupElement.Elements())
                                            {
                                                switch (e.Name.LocalName)
                                                {
                                                    case "Item":
                                                        {
                                                            var s = string.Empty;
                                                            XmlFile.LoadElementValue(e, ref s);
                                                            // Each Item is added with its text as stored, empty
                                                            // text included; what happens to duplicates or extra
                                                            // items is left to Add.
                                                            _Activity.RecentlyTexts.Add(s, true);
                                                            break;
                                                        }
                                                    case "IsAddRecently":
                                                        {
                                                            var b = false;
                                                            XmlFile.LoadElementValue(e, ref b);
                                                            _Activity.RecentlyTexts.IsAddRecently = b;
                                                            break;
                                                        }
                                                    case "MaxCount":
                                                        {
                                                            var c = RecentlyTexts.MAX_RECENTLYTEXT_COUNT;
                                                            XmlFile.LoadElementValue(e, ref c);
                                                            // The parsed count goes to MaxCount as it is; no
                                                            // bound is checked here.
                                                            _Activity.RecentlyTexts.MaxCount = c;
                                                            break;
                                                        }
                                                }
                                            }
                                        }
                                        break;
                                    case "DeletedActions":
                                        {
                                            // As with the recent texts, the list is cleared and
                                            // rebuilt from the Item children in file order, but
                                            // only when the group is present; children with other
                                            // names are ignored.
                                            _Activity.DeletedActions.Clear();
                                            foreach (var e in groupElement.Elements())
                                            {
                                                switch (e.Name.LocalName)
                                                {
                                                    case "Item":
                                                        {
                                                            var s = string.Empty;
                                                            XmlFile.LoadElementValue(e, ref s);
                                                            _Activity.DeletedActions.Add(s);
                                                            break;
                                                        }
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                            break;
                        }
                    #endregion
                    #region 設定
                    // Settings groups write into sub-objects of _Option, which are fetched once
                    // per group and changed in place.
                    case "Settings":
                        {
                            foreach (var groupElement in sectionElement.Elements())
                            {
                                switch (groupElement.Name.LocalName)
                                {
                                    case "General":
                                        {
                                            // The General group fills both _Option.General and
                                            // _Option.View: ShowTopMost, ReverseOpacity and the
                                            // two toolbar text flags are accepted here as well as
                                            // under View.
                                            var general = _Option.General;
                                            var view = _Option.View;

                                            foreach (var e in groupElement.Elements())
                                            {
                                                // Fresh defaults for each child keep one element's
                                                // value from carrying over to the next; each case
                                                // overwrites the variable it uses through the parse.
                                                bool bvalue = false;
                                                int ivalue = 0;
                                                
                                                switch (e.Name.LocalName)
                                                {
                                                    case "ViewTheEditAndRunFormBeforeEexecution":
                                                        XmlFile.LoadElementValue(e, ref bvalue);
                                                        general.ViewTheEditAndRunFormBeforeEexecution = bvalue;
                                                        break;
                                                    case "ExetuteSelectedAction":
                                                        XmlFile.LoadElementValue(e, ref bvalue);
                                                        general.ExetuteSelectedAction = bvalue;
                                                        break;
                                                    case "ShowNotifyIcon":
                                                        XmlFile.LoadElementValue(e, ref bvalue);
                                                        general.ShowNotifyIcon = bvalue;
                                                        break;
                                                    case "OnlyShowNotifyIconAtStartup":
                                                        XmlFile.LoadElementValue(e, ref bvalue);
                                                        general.OnlyShowNotifyIconAtStartup = bvalue;
                                                        break;
                                                    case "ToMinimizeWindowToNotifyIcon":
                                                        XmlFile.LoadElementValue(e, ref bvalue);
                                                        general.ToMinimizeWindowToNotifyIcon = bvalue;
                                                        break;
                                                    case "CloseWindowToMinimizeOperation":
                                                        XmlFile.LoadElementValue(e, ref bvalue);
                                                        general.CloseWindowToMinimizeOperation = bvalue;
                                                        break;
                                                    // SaveContents writes this and the following view
                                                    // flags only under View, which it places after
                                                    // General, so when a file has them in both groups
                                                    // the View value is applied last and wins.
                                                    case "ShowTopMost":
                                                        XmlFile.LoadElementValue(e, ref bvalue);
                                                        view.ShowTopMost = bvalue;
                                                        break;
                                                    case "ReverseOpacity":
                                                        XmlFile.LoadElementValue(e, ref ivalue);
                                                        view.ReverseOpacity = ivalue;
                                                        break;
                                                    case "RunAutomaticallyWhenYouStartWindows":
                                                        XmlFile.LoadElementValue(e, ref bvalue);
                                                        general.RunAutomaticallyWhenYouStartWindows = bvalue;
                                                        break;
                                                    case "ViewTextOnToolbarButton":
                                                        XmlFile.LoadElementValue(e, ref bvalue);
                                                        view.ViewTextOnToolbarButton = bvalue;
                                                        break;
                                                    case "ViewTextOnToolbarButtonOnlyAction":
                                                        XmlFile.LoadElementValue(e, ref bvalue);
                                                        view.ViewTextOnToolbarButtonOnlyAction = bvalue;
                                                        break;
                                                    case "ShowVersionUpMessage":
                                                        XmlFile.LoadElementValue(e, ref bvalue);
                                                        general.ShowVersionUpMessage = bvalue;
                                                        break;
                                                }
                                            }
                                        }
                                        break;
                                    case "Actions":
                                        {
                                            // The action list is emptied before reading, so the
                                            // file's Action elements replace the current actions
                                            // rather than being merged with them.
                                            _Option.Actions.Clear();

                                            foreach (var e in groupElement.Elements())
                                            {
                                                switch (e.Name.LocalName)
                                                {
                                                    case "Action":
                                                        {
                                                            // Defaults for fields an Action element lacks: empty
                                                            // strings, both flags false, and hot key 0, which
                                                            // converts to Keys.None.
                                                            string name = string.Empty;
                                                            string id = string.Empty;
                                                            string type = string.Empty;
                                                            string uri = string.Empty;
                                                            string args = string.Empty;
                                                            bool enable = false;
                                                            bool edited = false;
                                                            int hotKey = 0;

                                                            // Fields are matched by name, so their order inside
                                                            // an Action does not matter; a repeated field keeps
                                                            // its last value and unknown fields are ignored.
                                                            foreach (var fieldElement in e.Elements())
                                                            {
                                                                switch (fieldElement.Name.LocalName)
                                                                {
                                                                    case "Name":
                                                                        XmlFile.LoadElementValue(fieldElement, ref name);
                                                                        break;
                                                                    case "Guid":
                                                                        XmlFile.LoadElementValue(fieldElement, ref id);
                                                                        break;
                                                                    case "Type":
                                                                        XmlFile.LoadElementValue(fieldElement, ref type);
                                                                        break;
                                                                    case "Uri":
                                                                        XmlFile.LoadElementValue(fieldElement, ref uri);
                                                                        break;
                                                                    case "Arguments":
                                                                        XmlFile.LoadElementValue(fieldElement, ref args);
                                                                        break;
                                                                    case "Enable":
                                                                        XmlFile.LoadElementValue(fieldElement, ref enable);
                                                                        break;
                                                                    case "Edited":
                                                                        XmlFile.LoadElementValue(fieldElement, ref edited);
                                                                        break;
                                                                    case "HotKey":
                                                                        XmlFile.LoadElementValue(fieldElement, ref hotKey);
                                                                        break;
                                                                }
                                                            }

                                                            // An Action with an empty Name is dropped, as is one
                                                            // for which Actions.Contains already reports that
                                                            // name, so when a file repeats a name only the first
                                                            // such Action is kept.
                                                            if (name != string.Empty && !_Option.Actions.Contains(name))
                                                            {
                                                                // Each new action is built with a reference to the
                                                                // same Option instance whose list it joins.
                                                                var action = new Action(_Option);
                                                                action.Guid = id;
                                                                // A missing or empty Guid gets a newly generated one
                                                                // in the B format, upper-cased: 32 hex digits in
                                                                // hyphenated groups inside braces, 38 characters in
                                                                // all.
                                                                if (id == string.Empty)
                                                                    action.Guid = System.Guid.NewGuid().ToString("B").ToUpper();
                                                                action.Name = name;
                                                                action.Type = type;
                                                                action.Uri = uri;
                                                                action.Arguments = args;
                                                                action.Enable = enable;
                                                                action.Edited = edited;
                                                                // The stored integer is cast back to Keys unchanged,
                                                                // matching the int cast in SaveContents.
                                                                action.HotKey = (Keys)hotKey;
                                                                _Option.Actions.Add(action);
                                                            }
                                                            break;
                                                        }
                                                    case "Active":
                                                        {
                                                            var sValue = string.Empty;
                                                            XmlFile.LoadElementValue(e, ref sValue);
                                                            // ActiveName is kept only when it names a loaded
                                                            // action. This depends on order: SaveContents writes
                                                            // Active after every Action, but if Active came
                                                            // before some Action elements in a file, Contains
                                                            // would see an incomplete list and the name would be
                                                            // cleared.
                                                            _Option.Actions.ActiveName = sValue;
                                                            if (!_Option.Actions.Contains(sValue))
                                                            {
                                                                _Option.Actions.ActiveName = string.Empty;
                                                            }

                                                            break;
                                                        }
                                                }
                                            }
                                        }
                                        break;
                                    case "View":
                                        {
                                            var view = _Option.View;

                                            foreach (var e in groupElement.Elements())
                                            {
                                                // Values are reset for every child, as in the
                                                // General group; this group holds only view
                                                // settings.
                                                bool bvalue = false;
                                                int ivalue = 0;
                                                switch (e.Name.LocalName)
                                                {
                                                    case "DoNotShowWindowFrame":
                                                        XmlFile.LoadElementValue(e, ref bvalue);
                                                        view.DoNotShowWindowFrame = bvalue;
                                                        break;
                                                    case "ShowClipbordControl":
                                                        XmlFile.LoadElementValue(e, ref bvalue);
                                                        view.ShowClipbordControl = bvalue;
                                                        break;
                                                    case "ShowTopMost":
                                                        XmlFile.LoadElementValue(e, ref bvalue);
                                                        view.ShowTopMost = bvalue;
                                                        break;
                                                    case "ReverseOpacity":
                                                        XmlFile.LoadElementValue(e, ref ivalue);
                                                        view.ReverseOpacity = ivalue;
                                                        break;
                                                    case "ViewTextOnToolbarButton":
                                                        XmlFile.LoadElementValue(e, ref bvalue);
                                                        view.ViewTextOnToolbarButton = bvalue;
                                                        break;
                                                    case "ViewTextOnToolbarButtonOnlyAction":
                                                        XmlFile.LoadElementValue(e, ref bvalue);
                                                        view.ViewTextOnToolbarButtonOnlyAction = bvalue;
                                                        break;
                                                }
                                            }
                                        }
                                        break;
                                    case "Clipboard":
                                        {
                                            // As in every group here, a setting whose element is
                                            // missing keeps its current value.
                                            var clipboard = _Option.Clipboard;

                                            foreach (var e in groupElement.Elements())
                                            {
                                                bool bvalue = false;
                                                int ivalue = 0;
                                                switch (e.Name.LocalName)
                                                {
                                                    // WatchingTime is read as a plain integer and stored
                                                    // without a range check.
                                                    case "WatchingTime":
                                                        XmlFile.LoadElementValue(e, ref ivalue);
                                                        clipboard.WatchingTime = ivalue;
                                                        break;
                                                    case "ToEmptyClipboardAfterEexecution":
                                                        XmlFile.LoadElementValue(e, ref bvalue);
                                                        clipboard.ToEmptyClipboardAfterEexecution = bvalue;
                                                        break;
                                                    case "HideClipboardText":
                                                        XmlFile.LoadElementValue(e, ref bvalue);
                                                        clipboard.HideClipboardText = bvalue;
                                                        break;
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                            break;
                        }
                    #endregion
                }
            }
        }

        /// <summary>
        /// 指定したファイルに設定を保存します。
        /// </summary>
        /// <param name="path">quickaction.xmlファイルのパスです。</param>
        public void SaveContents(string path)
        {
            // Saving always builds a new tree from the current objects rather than editing the
            // loaded one, so elements the loader skipped are not carried over.
            var comment = new XComment("This file is setting of QuickAction. Please do not change.");
            // The comment node is placed before the root element, so it appears at the top of the
            // saved file.
            _Document = new XDocument(comment, new XElement("QuickAction"));
            var rootElement = _Document.Root;

            // バージョン
            var assemblyVersion = Application.ProductVersion;
            var shortVersion = assemblyVersion.Split(new char[] { '.' });
            assemblyVersion = shortVersion[0] + "." + shortVersion[1];
            // LoadContents does not read the Version element; it exists only in the saved file.
            var versionElement = new XElement("Version");
            rootElement.Add(versionElement);
            versionElement.Add(assemblyVersion);

            #region アクティビティに関するタグ
            // The tree mirrors what LoadContents expects: an Activity section with Location,
            // RecentlyTexts and DeletedActions, then a Settings section.
            var activityElement = new XElement("Activity");
            rootElement.Add(activityElement);
            {
                #region 場所
                var locationElement = new XElement("Location");
                activityElement.Add(locationElement);
                {
                    // Coordinates are saved as two integer elements, the form the Location case in
                    // LoadContents parses.
                    locationElement.Add(XmlFile.SaveElementValue("X", _Activity.Location.X));
                    locationElement.Add(XmlFile.SaveElementValue("Y", _Activity.Location.Y));
                }
                #endregion
                #region 最近実行したアクション文字列
                var xRecentlyTexts = new XElement("RecentlyTexts");
                activityElement.Add(xRecentlyTexts);
                {
                    // Items go first and the two settings after them, the order in which
                    // LoadContents then meets them.
                    foreach (string item in _Activity.RecentlyTexts)
                    {
                        xRecentlyTexts.Add(XmlFile.SaveElementValue("Item", item));
                    }
                    xRecentlyTexts.Add(XmlFile.SaveElementValue("IsAddRecently", _Activity.RecentlyTexts.IsAddRecently));
                    xRecentlyTexts.Add(XmlFile.SaveElementValue("MaxCount", _Activity.RecentlyTexts.MaxCount));
                }
                #endregion
                #region 削除したアクションのGUID
                var xDeletedActions = new XElement("DeletedActions");
                activityElement.Add(xDeletedActions);
                {
                    // Each entry is written as an Item child in the collection's enumeration
                    // order, and LoadContents reads them back in the same order.
                    foreach (var item in _Activity.DeletedActions)
                    {
                        xDeletedActions.Add(XmlFile.SaveElementValue("Item", item));
                    }
                }
                #endregion
            }
            #endregion

            #region 設定に関するタグ
            // Settings groups are written in the order General, Actions, View, Clipboard; View
            // coming after General is what makes View's copy of the shared flags win on load.
            var settingsElement = new XElement("Settings");
            rootElement.Add(settingsElement);
            {
                #region 全般
                var generalElement = new XElement("General");
                settingsElement.Add(generalElement);
                {
                    var general = _Option.General;

                    // Only the general flags are written here; the view flags that LoadContents
                    // also accepts under General are written in the View group instead.
                    generalElement.Add(XmlFile.SaveElementValue("ViewTheEditAndRunFormBeforeEexecution", general.ViewTheEditAndRunFormBeforeEexecution));
                    generalElement.Add(XmlFile.SaveElementValue("ExetuteSelectedAction", general.ExetuteSelectedAction));
                    generalElement.Add(XmlFile.SaveElementValue("ShowNotifyIcon", general.ShowNotifyIcon));
                    generalElement.Add(XmlFile.SaveElementValue("OnlyShowNotifyIconAtStartup", general.OnlyShowNotifyIconAtStartup));
                    generalElement.Add(XmlFile.SaveElementValue("ToMinimizeWindowToNotifyIcon", general.ToMinimizeWindowToNotifyIcon));
                    generalElement.Add(XmlFile.SaveElementValue("CloseWindowToMinimizeOperation", general.CloseWindowToMinimizeOperation));
                    generalElement.Add(XmlFile.SaveElementValue("RunAutomaticallyWhenYouStartWindows", general.RunAutomaticallyWhenYouStartWindows));
                    generalElement.Add(XmlFile.SaveElementValue("ShowVersionUpMessage", general.ShowVersionUpMessage));
                }
                #endregion
                #region アクション定義
                var actionsElement = new XElement("Actions");
                settingsElement.Add(actionsElement);
                {
                    // Every action in the list is written, whatever its Enable or Edited state;
                    // field order inside each Action is free because the loader matches by name,
                    // and only actions with a non-empty, unrepeated name load back.
                    foreach (Action item in _Option.Actions)
                    {
                        var actionElement = new XElement("Action");
                        actionsElement.Add(actionElement);
                        actionElement.Add(XmlFile.SaveElementValue("Guid", item.Guid));
                        actionElement.Add(XmlFile.SaveElementValue("Type", item.Type));
                        actionElement.Add(XmlFile.SaveElementValue("Name", item.Name));
                        // For an action whose IsHidden is true the Uri is saved as an empty
                        // string, so after a reload that action's Uri is empty.
                        actionElement.Add(XmlFile.SaveElementValue("Uri", item.IsHidden ? string.Empty : item.Uri));
                        actionElement.Add(XmlFile.SaveElementValue("Arguments", item.Arguments));
                        actionElement.Add(XmlFile.SaveElementValue("Enable", item.Enable));
                        actionElement.Add(XmlFile.SaveElementValue("Edited", item.Edited));
                        actionElement.Add(XmlFile.SaveElementValue("HotKey", (int)item.HotKey));
                    }
                    // Active is written after all Action elements so that the loader's Contains
                    // check sees every action. With no ActiveAction the name is empty, and since
                    // the loader never keeps an action with an empty name, loading sets ActiveName
                    // back to empty.
                    actionsElement.Add(XmlFile.SaveElementValue("Active", _Option.Actions.ActiveAction?.Name ?? string.Empty));
                }
                #endregion
                #region 表示
                var viewElement = new XElement("View");
                settingsElement.Add(viewElement);
                {
                    var view = _Option.View;

                    // DoNotShowWindowFrame and ShowClipbordControl are accepted only in this
                    // group, so they load only from View.
                    viewElement.Add(XmlFile.SaveElementValue("DoNotShowWindowFrame", view.DoNotShowWindowFrame));
                    viewElement.Add(XmlFile.SaveElementValue("ShowClipbordControl", view.ShowClipbordControl));
                    viewElement.Add(XmlFile.SaveElementValue("ShowTopMost", view.ShowTopMost));
                    // ReverseOpacity is saved as an integer, matching the int parse in both the
                    // General and View cases of LoadContents.
                    viewElement.Add(XmlFile.SaveElementValue("ReverseOpacity", view.ReverseOpacity));
                    viewElement.Add(XmlFile.SaveElementValue("ViewTextOnToolbarButton", view.ViewTextOnToolbarButton));
                    viewElement.Add(XmlFile.SaveElementValue("ViewTextOnToolbarButtonOnlyAction", view.ViewTextOnToolbarButtonOnlyAction));
                }
                #endregion
                #region クリップボード
                var clipboardElement = new XElement("Clipboard");
                settingsElement.Add(clipboardElement);
                {
                    var clipboard = _Option.Clipboard;

                    // These three names must match the Clipboard cases in LoadContents exactly,
                    // since unmatched names are skipped without error on load.
                    clipboardElement.Add(XmlFile.SaveElementValue("WatchingTime", clipboard.WatchingTime));
                    clipboardElement.Add(XmlFile.SaveElementValue("ToEmptyClipboardAfterEexecution", clipboard.ToEmptyClipboardAfterEexecution));
                    clipboardElement.Add(XmlFile.SaveElementValue("HideClipboardText", clipboard.HideClipboardText));
                }
                #endregion
            }
            #endregion
            // Missing parent folders of the target path are created first; a folder that already
            // exists is left as it is.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // Save replaces any existing file at the path with the new tree, leading comment
            // included.
            _Document.Save(path);
        }
    }
}
