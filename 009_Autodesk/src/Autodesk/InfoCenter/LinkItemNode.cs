/*
 * Wraps one result item for a palette line. Every property except Keyword and CustomIcon reads
 * straight through to the wrapped item, so later changes to the item show at once, and setting
 * IsFavorite writes back to the item.
 */
using System.Drawing;

namespace Autodesk.InfoCenter
{
    /// <summary>
    /// One line of the palette: the result it shows, with the title, keyword and tooltip taken
    /// from it.
    /// </summary>
    internal class LinkItemNode
    {
        private ResultItem mResultItem;
        public string Keyword = "";
        public Icon CustomIcon = null;

        public LinkItemNode(ResultItem item, string keyword)
        {
            mResultItem = item;
            Keyword = keyword;
        }

        public ResultItem ResultItem { get { return mResultItem; } }
        /// <summary>
        /// The constructor accepts a null item, but then each of these properties throws.
        /// </summary>
        public string Title { get { return mResultItem.Title; } }
        public string SubTitle { get { return mResultItem.SubTitle; } }
        public string ToolTip { get { return mResultItem.Description; } }
        public ResultType Type { get { return mResultItem.Type; } }
        public bool IsNew { get { return mResultItem.IsNew; } }
        /// <summary>
        /// Every result type except Error counts as a link.
        /// </summary>
        public bool IsLink { get { return mResultItem.Type != ResultType.Error; } }
        public bool IsFavorite
        {
            get { return mResultItem.IsFavorite; }
            set { mResultItem.IsFavorite = value; }
        }
    }
}
