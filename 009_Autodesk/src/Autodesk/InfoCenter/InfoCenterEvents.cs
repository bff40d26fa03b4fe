using System;
using System.Windows.Forms;

namespace Autodesk.InfoCenter
{
    /// <summary>
    /// Raised by the toolbar's elements; the toolbar fills in which element it was.
    /// </summary>
    public class InfoToolbarItemClickedEventArgs : EventArgs
    {
        public int ButtonIndex = -1;
        public bool TemporaryRollout = false;
        public string QueryText = null;

        public InfoToolbarItemClickedEventArgs(MouseEventArgs e)
        {
        }

        public InfoToolbarItemClickedEventArgs(string queryText, bool temporaryRollout)
        {
            QueryText = queryText;
            TemporaryRollout = temporaryRollout;
        }
    }

    /// <summary>
    /// The favourite mark of a link item or balloon was clicked; the sender is that control.
    /// </summary>
    public delegate void LinkItemTailClickedEventHandler(object sender);

    public delegate void SettingsChangedEventHandler(SettingsChangedEventArgs e);

    public class SettingsChangedEventArgs : EventArgs
    {
        public Configuration Configuration;

        public SettingsChangedEventArgs(Configuration config)
        {
            Configuration = config;
        }
    }
}
