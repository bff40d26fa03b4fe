// Stand-in of the host's command-line monitor service (native in the host program). Reactors registered for a document hear
// each command start, end or stay unknown and each prompt start and end; per document it keeps the input state block that a
// monitor's properties read; and it answers the command-state queries of the host's native API (Native/hostnative.c), and
// the key state and double-click time of the Windows API functions that it stands in for, which call back here through the
// function pointers registered at start.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Control = System.Windows.Forms.Control;
using Keys = System.Windows.Forms.Keys;
using SystemInformation = System.Windows.Forms.SystemInformation;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using AcApplication = Autodesk.AutoCAD.ApplicationServices.Application;

namespace HostStandIn
{
    /// <summary>A reactor of the monitor service for one document (its native pointer); Native is the reactor's own native object.</summary>
    public abstract class MonitorReactor
    {
        protected MonitorReactor(IntPtr document, IntPtr native) { Document = document; Native = native; }

        public IntPtr Document { get; }
        public IntPtr Native { get; }

        public virtual void CommandWillStart(string name) { }
        public virtual void CommandEnded(string name) { }
        public virtual void UnknownCommand(string name) { }
        /// <summary>A prompt starts; mode is its input mode (see MonitorService).</summary>
        public virtual void PromptWillStart(int mode, string message) { }
        /// <summary>A prompt has read its input: the line typed, null when cancelled.</summary>
        public virtual void PromptEnded(int mode, PromptStatus status, string input) { }
        /// <summary>A selection prompt has selected (or was cancelled) ...</summary>
        public virtual void SelectOperation(SelectionMode mode, PromptStatus status) { }
        /// <summary>... and ends with the number of objects selected.</summary>
        public virtual void SelectionEnded(PromptStatus status, int count) { }
        /// <summary>A selection prompt takes a keyword: before its handlers run, then after (ended).</summary>
        public virtual void CustomKeyword(string keyword, bool ended) { }
        /// <summary>The pickfirst selection is read: before, then after (ended).</summary>
        public virtual void Pickfirst(bool ended) { }
    }

    public static class MonitorService
    {
        /// <summary>The input mode of each prompt kind: string 64, keywords 128, selection 16384.</summary>
        private static readonly Dictionary<string, int> modes = new Dictionary<string, int> { { "GetString", 64 }, { "GetKeywords", 128 }, { "GetSelection", 16384 } };

        /// <summary>Byte offsets in the input state block: UTF-16 texts end with a 0 character, numbers are 32-bit.</summary>
        private const int CommandName = 0, Mode = 2052, Prompt = 2056, StringOut = 8234, Modes = 10336, Nesting = 10340, SSGetCount = 10348, KeywordsUsed = 10352, Size = 10392;

        private static readonly List<MonitorReactor> reactors = new List<MonitorReactor>();
        private static readonly Dictionary<IntPtr, IntPtr> inputStates = new Dictionary<IntPtr, IntPtr>();
        /// <summary>The commands running, the innermost last: one typed while another runs is nested (transparent).</summary>
        private static readonly List<string> commands = new List<string>();
        private static int lastSelectionLength;
        /// <summary>The keywords taken in the selection prompt running or last run, and the low memory that their list in the input
        /// state points to (32-bit addresses): an array of entries, each the address of a text, then the texts.</summary>
        private static readonly List<string> keywordsUsed = new List<string>();
        private static IntPtr keywordList;
        private const int KeywordListSize = 4096, KeywordEntries = 64;
        private static bool selecting;

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int Query(int argument);

        /// <summary>acedCommandActive (1 while a command runs, 3 while a nested one does), acedGetCommandNestedDepth,
        /// acedGetActiveCommandFlags (the innermost command's flags) and acedGetLastNotifiedSSLength; then the Windows API's
        /// GetKeyState (negative while a Shift or Ctrl key, by virtual-key code, is down; Mono tells no left from right) and GetDoubleClickTime.</summary>
        private static readonly Query[] queries =
        {
            argument => (commands.Count > 0 ? 1 : 0) | (commands.Count > 1 ? 2 : 0),
            argument => commands.Count,
            argument => commands.Count > 0 && Host.CommandFlagsByName.TryGetValue(commands.Last(), out CommandFlags flags) ? (int)flags : 0,
            argument => lastSelectionLength,
            key => (Control.ModifierKeys & (new[] { Keys.ShiftKey, Keys.LShiftKey, Keys.RShiftKey }.Contains((Keys)key) ? Keys.Shift
                : new[] { Keys.ControlKey, Keys.LControlKey, Keys.RControlKey }.Contains((Keys)key) ? Keys.Control : Keys.None)) != 0 ? -128 : 0,
            argument => SystemInformation.DoubleClickTime,
        };

        [DllImport("hostnative")]
        private static extern void hostnative_register(Query active, Query depth, Query flags, Query ssLength, Query keyState, Query doubleClickTime);

        [DllImport("hostnative")]
        private static extern IntPtr hostnative_low(uint size);

        internal static void Start()
        {
            hostnative_register(queries[0], queries[1], queries[2], queries[3], queries[4], queries[5]);
            Host.CommandWillStart += name =>
            {
                commands.Add(name);
                WriteCommandState();
                ForDocument(Active, r => r.CommandWillStart(name));
            };
            Host.CommandEnded += name =>
            {
                commands.RemoveAt(commands.Count - 1);
                WriteCommandState();
                ForDocument(Active, r => r.CommandEnded(name));
            };
            Host.UnknownCommand += name => ForDocument(Active, r => r.UnknownCommand(name));
            Editor.PromptStarting += (editor, kind, message) =>
            {
                IntPtr document = editor.Document.UnmanagedObject, state = InputState(document);
                int mode = ModeOf(kind);
                if (kind == "GetSelection" && !selecting)
                {
                    selecting = true;
                    keywordsUsed.Clear();
                    WriteKeywordsUsed(document);
                }
                WriteText(state, Prompt, message);
                Marshal.WriteInt32(state, Mode, mode);
                Marshal.WriteInt32(state, Modes, mode);
                ForDocument(document, r => r.PromptWillStart(mode, message));
            };
            Editor.PromptEnded += (editor, kind, status, input) =>
            {
                IntPtr document = editor.Document.UnmanagedObject, state = InputState(document);
                WriteText(state, StringOut, input ?? "");
                ForDocument(document, r => r.PromptEnded(ModeOf(kind), status, input));
                WriteText(state, Prompt, "");
                Marshal.WriteInt32(state, Mode, 0);
                Marshal.WriteInt32(state, Modes, 0);
            };
            Editor.SelectionEnded += (editor, input, result) =>
            {
                IntPtr document = editor.Document.UnmanagedObject;
                selecting = false;
                lastSelectionLength = result.Value?.Count ?? 0;
                Marshal.WriteInt32(InputState(document), SSGetCount, lastSelectionLength);
                SelectionMode mode = string.Equals(input, "all", StringComparison.OrdinalIgnoreCase) ? SelectionMode.All : SelectionMode.Pick;
                ForDocument(document, r => r.SelectOperation(mode, result.Status));
                ForDocument(document, r => r.SelectionEnded(result.Status, lastSelectionLength));
            };
            Editor.SelectionKeyword += (editor, keyword, ended) =>
            {
                IntPtr document = editor.Document.UnmanagedObject;
                if (!ended)
                {
                    keywordsUsed.Add(keyword);
                    WriteKeywordsUsed(document);
                }
                ForDocument(document, r => r.CustomKeyword(keyword, ended));
            };
            Editor.PickfirstRead += (editor, ended) => ForDocument(editor.Document.UnmanagedObject, r => r.Pickfirst(ended));
        }

        public static void AddReactor(MonitorReactor reactor) => reactors.Add(reactor);

        public static void RemoveReactor(IntPtr native) => reactors.RemoveAll(r => r.Native == native);

        /// <summary>The document's input state block (zeroed when new).</summary>
        public static IntPtr InputState(IntPtr document)
        {
            if (!inputStates.TryGetValue(document, out IntPtr state))
            {
                inputStates[document] = state = Marshal.AllocHGlobal(Size);
                Marshal.Copy(new byte[Size], 0, state, Size);
            }
            return state;
        }

        private static int ModeOf(string kind) => kind != null && modes.TryGetValue(kind, out int mode) ? mode : 0;

        private static IntPtr Active => AcApplication.DocumentManager.MdiActiveDocument.UnmanagedObject;

        private static void ForDocument(IntPtr document, Action<MonitorReactor> call)
        {
            foreach (MonitorReactor reactor in reactors.Where(r => r.Document == document).ToList()) call(reactor);
        }

        private static void WriteCommandState()
        {
            IntPtr state = InputState(Active);
            WriteText(state, CommandName, commands.LastOrDefault() ?? "");
            Marshal.WriteInt32(state, Nesting, commands.Count);
        }

        /// <summary>Writes the keywords used into their low memory and their list's start and end into the document's input state.</summary>
        private static void WriteKeywordsUsed(IntPtr document)
        {
            if (keywordList == IntPtr.Zero) keywordList = hostnative_low(KeywordListSize);
            int count = 0, at = 4 * KeywordEntries;
            foreach (string keyword in keywordsUsed)
            {
                if (count == KeywordEntries || at + 2 * keyword.Length + 2 > KeywordListSize) break;
                Marshal.WriteInt32(keywordList, 4 * count++, (int)(keywordList + at));
                WriteText(keywordList, at, keyword);
                at += 2 * keyword.Length + 2;
            }
            Marshal.WriteInt32(InputState(document), KeywordsUsed + 4, (int)keywordList);
            Marshal.WriteInt32(InputState(document), KeywordsUsed + 8, (int)keywordList + 4 * count);
        }

        /// <summary>Writes the text (at most 1023 characters) and its ending 0 character.</summary>
        private static void WriteText(IntPtr state, int offset, string text)
        {
            char[] chars = (text.Length > 1023 ? text.Substring(0, 1023) : text).ToCharArray();
            Marshal.Copy(chars, 0, state + offset, chars.Length);
            Marshal.WriteInt16(state, offset + 2 * chars.Length, 0);
        }
    }
}
