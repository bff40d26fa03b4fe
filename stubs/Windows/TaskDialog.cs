// Stand-in for the host's Autodesk.Windows task dialog settings: the store of "do not show again" choices, kept in memory.
using System.Collections.Generic;

namespace Autodesk.Windows
{
    public class HideableDialogSettings
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string Category { get; set; }
        public string Application { get; set; }
        public int Result { get; set; }
    }

    public class HideableDialogSettingsDictionary : Dictionary<string, HideableDialogSettings>
    {
        public void Add(HideableDialogSettings settings) => this[settings.Id] = settings;
        public void SetResult(string id, int result) => this[id].Result = result;
    }

    public static partial class TaskDialog
    {
        public static HideableDialogSettingsDictionary HideableDialogSettingsDictionary { get; } = new HideableDialogSettingsDictionary();
    }
}
