using System;
using System.Diagnostics;

namespace Autodesk.InfoCenter
{
    public enum ResultType
    {
        WebUrl,
        ChmFile,
        Error,
    }

    public class ResultClickEventArgs : EventArgs
    {
    }

    /// <summary>
    /// One result of a search or of the communication center, and how it opens.
    /// </summary>
    public class ResultItem
    {
        public string Category = "";
        public string Group = "";
        public string Title = "";
        public string SubTitle = null;
        public string Description = "";
        public string Url = "";
        public ResultType Type = ResultType.WebUrl;
        public bool IsNew = false;
        public bool IsFavorite = false;

        public ResultItem(string group, string category, string title, string url, ResultType type)
        {
            Group = group;
            Category = category;
            Title = title;
            Url = url;
            Type = type;
        }

        /// <summary>
        /// Opens the result: a help topic through the host's help, anything else with the system's
        /// handler of its address. Once opened it is no longer new.
        /// </summary>
        public void OnResultClicked(ResultClickEventArgs e)
        {
            IsNew = false;
            try
            {
                if (Type == ResultType.ChmFile)
                    PaletteMgr.InvokeHelp(Url, Title);
                else
                    Process.Start(Url);
            }
            catch (Exception ex)
            {
                InfoLog.AppendMessage(Url + ": " + ex.Message);
            }
        }
    }
}
