// Stand-in for the host CAD program's command line (Autodesk.AutoCAD.EditorInput): what the host's monitor service hears of
// the prompts. The kind is the name of the prompt method (GetString, GetKeywords, GetSelection, ...).
using System;

namespace Autodesk.AutoCAD.EditorInput
{
    public sealed partial class Editor
    {
        /// <summary>A prompt starts: its kind and message.</summary>
        internal static event Action<Editor, string, string> PromptStarting;

        /// <summary>A prompt has read its input: its kind, status and the line typed (null when cancelled).</summary>
        internal static event Action<Editor, string, PromptStatus, string> PromptEnded;

        /// <summary>A selection prompt ends: the line that made the selection and its result.</summary>
        internal static event Action<Editor, string, PromptSelectionResult> SelectionEnded;

        /// <summary>A selection prompt takes a keyword: before its handlers run (false) and after (true).</summary>
        internal static event Action<Editor, string, bool> SelectionKeyword;

        private void TakeKeyword(PromptSelectionOptions options, string keyword)
        {
            SelectionKeyword?.Invoke(this, keyword, false);
            options.OnKeyword(keyword);
            SelectionKeyword?.Invoke(this, keyword, true);
        }

        /// <summary>The pickfirst selection is read: before (false) and after (true).</summary>
        internal static event Action<Editor, bool> PickfirstRead;

        private PromptSelectionResult ReadPickfirst(Func<PromptSelectionResult> read)
        {
            PickfirstRead?.Invoke(this, false);
            PromptSelectionResult result = read();
            PickfirstRead?.Invoke(this, true);
            return result;
        }

        private PromptSelectionResult Selected(string input, PromptSelectionResult result)
        {
            SelectionEnded?.Invoke(this, input, result);
            return result;
        }
    }
}
