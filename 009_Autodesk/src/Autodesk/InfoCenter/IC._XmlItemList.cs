/*
 * Holds an ordered, growable list of ICXmlItem objects behind an array-typed Items property, so
 * the XML serializer can read and write repeated Item elements while code also appends items one
 * at a time through AddItem.
 */
namespace Autodesk.InfoCenter {
    using System.Collections;

    using System.Xml.Serialization;

    /// <remarks/>                
    public class ICXmlItemList : ICXmlVersionInfo {
        private ArrayList mItems;

        public ICXmlItemList() {
            mItems = new ArrayList();
        }

        /// <remarks/> 
        [XmlElement("Item")]
        public ICXmlItem[] Items {
            get {
                // Each read builds a new array, so replacing slots in the returned array leaves
                // the stored list unchanged.
                ICXmlItem[] iItems = new ICXmlItem[mItems.Count];
                mItems.CopyTo(iItems);
                return iItems;
            }
            set {
                // A null assignment keeps the current items instead of clearing them.
                if ((value == null))
                    return;
                ICXmlItem[] iItems = ((ICXmlItem[])(value));
                mItems.Clear();
                foreach (ICXmlItem i in iItems) {
                    mItems.Add(i);
                }
            }
        }
        public void AddItem(ICXmlItem i) {
            mItems.Add(i);
        }
    }
}
