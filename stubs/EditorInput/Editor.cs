// Stand-in for the host CAD program's command line (Autodesk.AutoCAD.EditorInput): only the members the parts call.
// Messages go to the host's output; each prompt prints its message and reads the next input line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using HostStandIn;

namespace Autodesk.AutoCAD.EditorInput
{
    public enum PromptStatus
    {
        Cancel = -5002,
        None = 5000,
        Error = -5001,
        Keyword = -5005,
        OK = 5100,
    }

    public partial class Keyword
    {
        internal Keyword(string globalName, string localName) { GlobalName = globalName; LocalName = localName; }
        public string GlobalName { get; }
        public string LocalName { get; }
    }

    public partial class KeywordCollection : IEnumerable
    {
        private readonly List<Keyword> keywords = new List<Keyword>();

        public string Default { get; set; }
        public void Add(string globalAndLocalName) => keywords.Add(new Keyword(globalAndLocalName, globalAndLocalName));
        public void Add(string globalName, string localName) => keywords.Add(new Keyword(globalName, localName));

        /// <summary>The keyword the input names: its whole name or its start, as the host takes abbreviations.</summary>
        internal Keyword Match(string input)
        {
            if (string.IsNullOrEmpty(input)) return null;
            return keywords.FirstOrDefault(k => k.LocalName.Equals(input, StringComparison.OrdinalIgnoreCase) || k.GlobalName.Equals(input, StringComparison.OrdinalIgnoreCase))
                ?? keywords.FirstOrDefault(k => k.LocalName.StartsWith(input, StringComparison.OrdinalIgnoreCase));
        }

        public IEnumerator GetEnumerator() => keywords.GetEnumerator();
    }

    public abstract partial class PromptOptions
    {
        protected PromptOptions(string message) { Message = message; }
        public string Message { get; set; }
        public KeywordCollection Keywords { get; } = new KeywordCollection();
        public bool AllowNone { get; set; }
        public bool AllowArbitraryInput { get; set; }
    }

    public partial class PromptStringOptions : PromptOptions
    {
        public PromptStringOptions(string message) : base(message) { }
        public bool AllowSpaces { get; set; }
    }

    public partial class PromptKeywordOptions : PromptOptions
    {
        public PromptKeywordOptions(string message) : base(message) { }
        public PromptKeywordOptions(string messageAndKeywords, string globalKeywords) : base(messageAndKeywords)
        {
            string[] global = globalKeywords.Split(' ');
            int open = messageAndKeywords.LastIndexOf('['), close = messageAndKeywords.LastIndexOf(']');
            string[] local = open >= 0 && close > open ? messageAndKeywords.Substring(open + 1, close - open - 1).Split('/') : global;
            for (int i = 0; i < global.Length; i++) Keywords.Add(global[i], i < local.Length ? local[i] : global[i]);
        }
    }

    public partial class PromptResult
    {
        internal PromptResult(PromptStatus status, string stringResult) { Status = status; StringResult = stringResult; }
        public PromptStatus Status { get; }
        public string StringResult { get; }
    }

    public sealed partial class Editor
    {
        private readonly Document document;

        internal Editor(Document document) { this.document = document; }

        public Document Document => document;

        public void WriteMessage(string message, params object[] parameter)
        {
            Host.Write(parameter == null || parameter.Length == 0 ? message : string.Format(message, parameter));
        }

        /// <summary>Prints the prompt and reads a line; an empty line is None, "*cancel*" or the end of input is Cancel.</summary>
        internal string Prompt(string message, out PromptStatus status, [System.Runtime.CompilerServices.CallerMemberName] string kind = null)
        {
            PromptStarting?.Invoke(this, kind, message);
            Host.Write("\n" + message + ": ");
            string line = Host.ReadLine();
            if (line == null || line == "*cancel*") { status = PromptStatus.Cancel; line = null; }
            else status = line.Length == 0 ? PromptStatus.None : PromptStatus.OK;
            PromptEnded?.Invoke(this, kind, status, line);
            return line;
        }

        public PromptResult GetString(string message) => GetString(new PromptStringOptions(message));

        public PromptResult GetString(PromptStringOptions options)
        {
            // This stub ignores AllowSpaces and takes the whole input line, spaces included, as
            // the answer, while the host ends the input at a space, as at Enter, unless
            // AllowSpaces is set.
            string line = Prompt(options.Message, out PromptStatus status);
            if (status == PromptStatus.None) return new PromptResult(PromptStatus.OK, "");
            if (status != PromptStatus.OK) return new PromptResult(status, null);
            Keyword keyword = options.Keywords.Match(line);
            return keyword != null ? new PromptResult(PromptStatus.Keyword, keyword.GlobalName) : new PromptResult(PromptStatus.OK, line);
        }

        /// <summary>Asks until the input names a keyword; an empty line takes the default, or is None where allowed.</summary>
        public PromptResult GetKeywords(PromptKeywordOptions options)
        {
            while (true)
            {
                string line = Prompt(options.Message, out PromptStatus status);
                if (status == PromptStatus.Cancel) return new PromptResult(status, null);
                if (status == PromptStatus.None)
                {
                    if (!string.IsNullOrEmpty(options.Keywords.Default)) return new PromptResult(PromptStatus.OK, options.Keywords.Default);
                    if (options.AllowNone) return new PromptResult(PromptStatus.None, "");
                    continue;
                }
                Keyword keyword = options.Keywords.Match(line);
                if (keyword != null) return new PromptResult(PromptStatus.OK, keyword.GlobalName);
                if (options.AllowArbitraryInput) return new PromptResult(PromptStatus.OK, line);
                Host.WriteLine("Invalid option keyword.");
            }
        }
    }
}
