using System;
using System.Collections;

namespace Autodesk.AutoCAD.Interfere
{
	/// <summary>
	/// A simple collections class based on the ICollection interface
	/// </summary>

    class SetCollection : ICollection
	{
        // Protected member variables
        protected Hashtable m_items = new Hashtable();
		// Properties

        // Is it threadsafe?
        public bool IsSynchronized
        {
            get { return m_items.IsSynchronized; }
        }

        // How many items do we contain?
        public int Count
        {
            get { return m_items.Count; }
        }

        // Copy to an array
        public void CopyTo(Array array, int index)
        {
            // Only the keys are copied, in the Hashtable's unspecified order.
            m_items.Keys.CopyTo(array, index);
        }

        // For synchronizing access to the object
        public object SyncRoot
        {
            get { return m_items.SyncRoot; }
        }

        // Return an enumerator
        public IEnumerator GetEnumerator()
        {
            return m_items.Keys.GetEnumerator();
        }

        // Add an item to the collection
        internal void Add(object item)
        {
            // Indexer assignment makes adding a duplicate a no-op, where Hashtable.Add would
            // throw.
            m_items[item] = null;
        }

        // Remove an item from the collection
        internal void Remove(object item)
        {
            // Removing an item that is not present does nothing.
            m_items.Remove(item);
        }

        // Determine if an item is contained within the collection
        internal bool Contains(object item)
        {
            return m_items.ContainsKey(item);
        }

        // Clone the object
        internal SetCollection Clone()
        {
            // The clone is shallow: the key table is copied, but the items themselves are shared
            // with the original.
            Autodesk.AutoCAD.Interfere.SetCollection newColl = new Autodesk.AutoCAD.Interfere.SetCollection();
            newColl.m_items = m_items.Clone() as Hashtable;
            return newColl;
        }

        // Clear the collection
        internal void Clear()
        {
            m_items.Clear();
        }
    }
}
