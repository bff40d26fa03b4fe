// Stand-in for the host CAD program's command line (Autodesk.AutoCAD.EditorInput): the selection members the data extraction calls.
// The implied (pickfirst) selection is what the last SetImpliedSelection set.
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.EditorInput
{
    /// <summary>A selection filter; no part builds one, the parts only pass it on.</summary>
    public partial class SelectionFilter { }

    public partial class PromptSelectionOptions
    {
        public bool AllowDuplicates { get; set; }
        public bool SelectEverythingInAperture { get; set; }
    }

    public sealed partial class Editor
    {
        private ObjectId[] implied = new ObjectId[0];

        public void SetImpliedSelection(ObjectId[] selectedObjects) => implied = selectedObjects ?? new ObjectId[0];

        public PromptSelectionResult SelectImplied() => ReadPickfirst(() => implied.Length == 0
            ? new PromptSelectionResult(PromptStatus.Error, null)
            : new PromptSelectionResult(PromptStatus.OK, new SelectionSet(new List<ObjectId>(implied))));

        public PromptSelectionResult GetSelection(PromptSelectionOptions options, SelectionFilter filter) => GetSelection(options);
    }
}
