using System.Collections;

namespace Autodesk.InfoCenter
{
    /// <summary>
    /// A titled, pageable collection of result nodes: a panel holds groups, a group holds
    /// categories, a category holds link items.
    /// </summary>
    internal class CollectionNode
    {
        public string Title = "";
        public bool IsExpanded = true;
        public int PageBegin = 0;
        public int PageCapacity = 5;
        public ArrayList SubInfoTree = new ArrayList();

        public CollectionNode(string title)
        {
            Title = title;
        }

        /// <summary>
        /// A collection is shown only when something below it is shown: a link item, or a
        /// collection that is itself tangible.
        /// </summary>
        public bool IsTangible()
        {
            return GetTangibleSubNodeCount() > 0;
        }

        public int GetTangibleSubNodeCount()
        {
            int count = 0;
            foreach (object node in SubInfoTree)
            {
                if (IsTangible(node)) count++;
            }
            return count;
        }

        public object GetTangibleSubNodeAt(int index)
        {
            foreach (object node in SubInfoTree)
            {
                if (IsTangible(node) && index-- == 0) return node;
            }
            return null;
        }

        private static bool IsTangible(object node)
        {
            CollectionNode collection = node as CollectionNode;
            return collection == null ? node != null : collection.IsTangible();
        }
    }

    internal class PanelNode : CollectionNode
    {
        public PanelNode(string title) : base(title) { }
    }

    internal class GroupNode : CollectionNode
    {
        public GroupNode(string title) : base(title) { }
    }

    internal class CategoryNode : CollectionNode
    {
        public CategoryNode(string title) : base(title) { }

        public bool HasNewLinkItem()
        {
            foreach (object node in SubInfoTree)
            {
                LinkItemNode item = node as LinkItemNode;
                if (item != null && item.IsNew) return true;
            }
            return false;
        }
    }
}
