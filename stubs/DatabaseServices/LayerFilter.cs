// Stand-in for the host CAD program's layer filters (Autodesk.AutoCAD.LayerManager): property filters with their
// expressions, layer groups, the filter tree of a drawing with its built-in filters, stored with the drawing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.LayerManager
{
    /// <summary>A property filter: the layers its expression (and its parent) lets through.</summary>
    public partial class LayerFilter : IDisposable
    {
        public enum DialogResult { Cancel = 0, OK = 1, ShowManaged = 2 }

        private string expression;
        private Func<LayerTableRecord, bool> test;

        public LayerFilter() { NestedFilters = new LayerFilterCollection(this); }

        public string Name { get; set; } = "";
        public LayerFilter Parent { get; internal set; }
        public LayerFilterCollection NestedFilters { get; }
        public bool AllowDelete { get; internal set; } = true;
        public bool AllowRename { get; internal set; } = true;
        public bool AllowNested { get; internal set; } = true;
        public bool DynamicallyGenerated { get; internal set; }
        public virtual bool IsIdFilter => false;
        public virtual LayerFilterDisplayImages DisplayImages => new LayerFilterDisplayImages(Parent == null ? 29 : 30);

        /// <summary>For example NAME=="A*" AND NOT (COLOR=="1" OR FROZEN==TRUE); a wrong expression throws InvalidInput.</summary>
        public string FilterExpression
        {
            get => expression;
            set
            {
                test = string.IsNullOrWhiteSpace(value) ? null : new FilterParser(value).Parse();
                expression = value;
            }
        }

        public virtual bool Filter(LayerTableRecord layer) => (test == null || test(layer)) && (Parent == null || Parent.Filter(layer));

        /// <summary>The host has no editor of its own for these filters: the caller shows its managed one.</summary>
        public DialogResult ShowEditor() => DialogResult.ShowManaged;

        /// <summary>
        /// Dispose does nothing in this stub, which holds no native object; the host's LayerFilter
        /// is a disposable wrapper around an unmanaged filter.
        /// </summary>
        public void Dispose() { }
    }

    /// <summary>A group filter: the layers named by their ids.</summary>
    public partial class LayerGroup : LayerFilter
    {
        public ObjectIdCollection LayerIds { get; } = new ObjectIdCollection();
        public override bool IsIdFilter => true;
        public override LayerFilterDisplayImages DisplayImages => new LayerFilterDisplayImages(31);
        public override bool Filter(LayerTableRecord layer) => LayerIds.Contains(layer.ObjectId);
    }

    /// <summary>The icons of a filter in the dialog's own image list (no outside image list: handle zero).</summary>
    public partial class LayerFilterDisplayImages
    {
        internal LayerFilterDisplayImages(int index) { ImageIndex = SelectedImageIndex = index; }
        public int ImageIndex { get; }
        public int SelectedImageIndex { get; }
        public IntPtr ImageListHandle => IntPtr.Zero;
    }

    public partial class LayerFilterCollection : IEnumerable
    {
        private readonly LayerFilter owner;
        private readonly List<LayerFilter> filters = new List<LayerFilter>();

        internal LayerFilterCollection(LayerFilter owner) { this.owner = owner; }

        public int Count => filters.Count;

        public void Add(LayerFilter filter)
        {
            filter.Parent = owner;
            filters.Add(filter);
        }

        public void Remove(LayerFilter filter)
        {
            if (filters.Remove(filter)) filter.Parent = null;
        }

        /// <summary>Enumerates a copy, so a filter may be moved out while enumerating.</summary>
        public IEnumerator GetEnumerator() => filters.ToArray().GetEnumerator();
    }

    public partial class LayerFilterTree
    {
        public LayerFilterTree(LayerFilter root, LayerFilter current) { Root = root; Current = current; }
        public LayerFilter Root { get; }
        public LayerFilter Current { get; }
    }

    /// <summary>Reads a filter expression: OR of ANDs of [NOT] KEY==value or KEY!=value, with parentheses; values may hold * ? # @ wildcards.</summary>
    internal sealed class FilterParser
    {
        private readonly List<string> tokens;
        private int at;

        internal FilterParser(string text)
        {
            tokens = Regex.Matches(text, "\"(?:[^\"])*\"|==|!=|[()]|[^\\s()=!\"]+").Cast<Match>().Select(m => m.Value).ToList();
        }

        internal Func<LayerTableRecord, bool> Parse()
        {
            Func<LayerTableRecord, bool> result = Or();
            if (at != tokens.Count) throw Error();
            return result;
        }

        private static System.Exception Error() => new Runtime.Exception(ErrorStatus.InvalidInput, "invalid filter expression");
        private string Peek => at < tokens.Count ? tokens[at] : null;
        private bool Take(string word)
        {
            if (!string.Equals(Peek, word, StringComparison.OrdinalIgnoreCase)) return false;
            at++;
            return true;
        }

        private Func<LayerTableRecord, bool> Or()
        {
            Func<LayerTableRecord, bool> left = And();
            while (Take("OR")) { Func<LayerTableRecord, bool> a = left, b = And(); left = l => a(l) || b(l); }
            return left;
        }

        private Func<LayerTableRecord, bool> And()
        {
            Func<LayerTableRecord, bool> left = Not();
            while (Take("AND")) { Func<LayerTableRecord, bool> a = left, b = Not(); left = l => a(l) && b(l); }
            return left;
        }

        private Func<LayerTableRecord, bool> Not()
        {
            if (Take("NOT")) { Func<LayerTableRecord, bool> a = Not(); return l => !a(l); }
            if (Take("("))
            {
                Func<LayerTableRecord, bool> inner = Or();
                if (!Take(")")) throw Error();
                return inner;
            }
            string key = Peek ?? throw Error();
            at++;
            bool equal = Take("==");
            if (!equal && !Take("!=")) throw Error();
            string value = Peek ?? throw Error();
            at++;
            Func<LayerTableRecord, string> property = Property(key);
            // Only the * ? # and @ wildcards become patterns here; the host's other wildcard
            // characters, such as ~, [ ] and the backquote, match only themselves in this stub.
            Regex pattern = new Regex("^" + Regex.Escape(value.Trim('"')).Replace("\\*", ".*").Replace("\\?", ".").Replace("\\#", "[0-9]").Replace("@", "[A-Za-z]") + "$",
                RegexOptions.IgnoreCase);
            return l => pattern.IsMatch(property(l)) == equal;
        }

        private static Func<LayerTableRecord, string> Property(string key)
        {
            switch (key.ToUpperInvariant())
            {
                case "NAME": return l => l.Name;
                case "COLOR": return l => l.Color.ToString();
                case "LINETYPE": return l => l.LinetypeObjectId.Target is SymbolTableRecord r ? r.Name : "";
                case "LINEWEIGHT": return l => l.LineWeight.ToString();
                case "PLOTSTYLENAME": return l => l.PlotStyleName ?? "";
                case "DESCRIPTION": return l => l.Description ?? "";
                case "OFF": return l => Flag(l.IsOff);
                case "FROZEN": return l => Flag(l.IsFrozen);
                case "LOCKED": return l => Flag(l.IsLocked);
                case "PLOTTABLE": return l => Flag(l.IsPlottable);
                case "USED": return l => Flag(l.IsUsed);
                case "RECONCILED": return l => Flag(l.IsReconciled);
                default: throw Error();
            }
        }

        private static string Flag(bool value) => value ? "TRUE" : "FALSE";
    }
}

namespace Autodesk.AutoCAD.DatabaseServices
{
    using Autodesk.AutoCAD.LayerManager;

    public partial class Database
    {
        /// <summary>The drawing's own filters, one a line: kind (F or G), index of the parent line (-1: the root), name, expression or layer handles.</summary>
        internal List<string> layerFilters;
        internal string currentLayerFilter;

        /// <summary>A new tree each time: the root "All" with the built-in filters, then the drawing's own; setting it stores the own ones.</summary>
        public LayerFilterTree LayerFilters
        {
            get
            {
                LayerFilter root = BuiltIn("All", null);
                root.AllowNested = true;
                root.NestedFilters.Add(BuiltIn("All Used Layers", "USED==TRUE"));
                root.NestedFilters.Add(BuiltIn("Unreconciled New Layers", "RECONCILED==FALSE"));
                root.NestedFilters.Add(BuiltIn("Viewport Overrides", null, new ViewportOverridesFilter()));
                List<LayerFilter> read = new List<LayerFilter>();
                foreach (string line in layerFilters ?? new List<string>())
                {
                    string[] f = line.Split(new[] { '|' }, 4);
                    LayerFilter filter;
                    if (f[0] == "G")
                    {
                        LayerGroup group = new LayerGroup();
                        foreach (string h in f[3].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                            group.LayerIds.Add(new ObjectId(this, Convert.ToInt64(h, 16)));
                        filter = group;
                    }
                    else filter = new LayerFilter { FilterExpression = f[3] };
                    filter.Name = f[2];
                    int parent = int.Parse(f[1]);
                    (parent < 0 ? root : read[parent]).NestedFilters.Add(filter);
                    read.Add(filter);
                }
                LayerFilter current = new[] { root }.Concat(root.NestedFilters.Cast<LayerFilter>()).Concat(read)
                    .FirstOrDefault(f => string.Equals(f.Name, currentLayerFilter, StringComparison.OrdinalIgnoreCase));
                return new LayerFilterTree(root, current);
            }
            set
            {
                List<string> lines = new List<string>();
                Store(value.Root, -1, lines);
                layerFilters = lines;
                currentLayerFilter = value.Current?.Name;
            }
        }

        private static LayerFilter BuiltIn(string name, string expression, LayerFilter filter = null)
        {
            filter = filter ?? new LayerFilter();
            filter.Name = name;
            filter.FilterExpression = expression;
            filter.AllowDelete = filter.AllowRename = filter.AllowNested = false;
            filter.DynamicallyGenerated = true;
            return filter;
        }

        private static void Store(LayerFilter parent, int parentIndex, List<string> lines)
        {
            foreach (LayerFilter filter in parent.NestedFilters)
            {
                if (filter.DynamicallyGenerated) continue;
                string data = filter is LayerGroup g ? string.Join(" ", g.LayerIds.Where(id => !id.IsErased).Select(id => id.Handle.ToString())) : filter.FilterExpression;
                lines.Add((filter is LayerGroup ? "G" : "F") + "|" + parentIndex + "|" + filter.Name + "|" + data);
                Store(filter, lines.Count - 1, lines);
            }
        }

        /// <summary>The built-in filter of the layers that have overrides in the current viewport.</summary>
        private sealed class ViewportOverridesFilter : LayerFilter
        {
            public override bool Filter(LayerTableRecord layer)
            {
                ObjectIdCollection viewports = layer.Database.GetViewports(false);
                return viewports.Count > 0 && layer.HasViewportOverrides(viewports[0]);
            }
        }
    }
}
