// Stand-in for the host CAD program's object selection (Autodesk.AutoCAD.EditorInput): only the members the parts call.
// A selection prompt reads one line: "all", or entity handles (hex) apart by spaces or commas; a keyword raises KeywordInput and asks again.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Autodesk.AutoCAD.DatabaseServices;
using HostStandIn;

namespace Autodesk.AutoCAD.EditorInput
{
    public partial class SelectionTextInputEventArgs : EventArgs
    {
        internal SelectionTextInputEventArgs(string input) { Input = input; }
        public string Input { get; }
    }

    public delegate void SelectionTextInputEventHandler(object sender, SelectionTextInputEventArgs e);

    public partial class PromptSelectionOptions
    {
        public string MessageForAdding { get; set; } = "Select objects";
        public KeywordCollection Keywords { get; } = new KeywordCollection();
        public bool RejectObjectsFromNonCurrentSpace { get; set; }
        public bool RejectObjectsOnLockedLayers { get; set; }
        public bool RejectPaperspaceViewport { get; set; }
        public event SelectionTextInputEventHandler KeywordInput;

        /// <summary>Keywords as "[Local1/Local2]" in the message and "Global1 Global2".</summary>
        public void SetKeywords(string keywordsAndMessage, string globalKeywords)
        {
            PromptKeywordOptions parsed = new PromptKeywordOptions(keywordsAndMessage, globalKeywords);
            foreach (Keyword k in parsed.Keywords) Keywords.Add(k.GlobalName, k.LocalName);
        }

        internal void OnKeyword(string globalName) => KeywordInput?.Invoke(this, new SelectionTextInputEventArgs(globalName));
    }

    public partial class SelectedObject
    {
        internal SelectedObject(ObjectId id) { ObjectId = id; }
        public ObjectId ObjectId { get; }
    }

    public partial class SelectionSet : IEnumerable
    {
        private readonly List<ObjectId> ids;

        internal SelectionSet(List<ObjectId> ids) { this.ids = ids; }

        public int Count => ids.Count;
        public ObjectId[] GetObjectIds() => ids.ToArray();

        public IEnumerator GetEnumerator()
        {
            foreach (ObjectId id in ids) yield return new SelectedObject(id);
        }
    }

    public partial class PromptSelectionResult
    {
        internal PromptSelectionResult(PromptStatus status, SelectionSet value) { Status = status; Value = value; }
        public PromptStatus Status { get; }
        public SelectionSet Value { get; }
    }

    public sealed partial class Editor
    {
        public PromptSelectionResult GetSelection() => GetSelection(new PromptSelectionOptions());

        public PromptSelectionResult GetSelection(PromptSelectionOptions options)
        {
            while (true)
            {
                string line = Prompt(options.MessageForAdding, out PromptStatus status);
                if (status != PromptStatus.OK) return Selected(line, new PromptSelectionResult(status == PromptStatus.None ? PromptStatus.Error : status, null));
                Keyword keyword = options.Keywords.Match(line);
                if (keyword != null && !line.Equals("all", StringComparison.OrdinalIgnoreCase)) { TakeKeyword(options, keyword.GlobalName); continue; }
                List<ObjectId> ids = Pick(line, options);
                Host.WriteLine(ids.Count + " found");
                if (ids.Count > 0) return Selected(line, new PromptSelectionResult(PromptStatus.OK, new SelectionSet(ids)));
            }
        }

        /// <summary>The entities of the current space that the line names, as the options allow.</summary>
        private List<ObjectId> Pick(string line, PromptSelectionOptions options)
        {
            Database db = document.Database;
            long space = db.CurrentSpaceId.HandleValue;
            List<ObjectId> ids = new List<ObjectId>();
            if (line.Equals("all", StringComparison.OrdinalIgnoreCase))
            {
                foreach (DBObject obj in db.Owned(space)) ids.Add(obj.ObjectId);
            }
            else
            {
                foreach (string word in line.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries))
                    if (long.TryParse(word, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out long h) && db.Objects.TryGetValue(h, out DBObject obj)
                        && obj is Entity && !obj.IsErased && (obj.owner == space || !options.RejectObjectsFromNonCurrentSpace))
                        ids.Add(obj.ObjectId);
            }
            ids.RemoveAll(id => (options.RejectObjectsOnLockedLayers && ((Entity)id.Target).LayerId.Target is LayerTableRecord layer && layer.IsLocked)
                || (options.RejectPaperspaceViewport && id.Target is Viewport));
            return ids;
        }
    }
}
