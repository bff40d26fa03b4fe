using System;
using System.Collections;
using System.Windows.Forms;

namespace Autodesk.AutoCAD.LayerManager
{
    /// <summary>
    /// Stands for one filter of the drawing in the dialog: its node in the filter tree, its row
    /// record and the layer records it lets through.
    /// </summary>
    internal class LayerFilterProxy
    {
        private LayerFilter realFilter_;
        private FilterRecord filterRecord_;
        private TreeNode treeNode_;
        private ArrayList layers_ = new ArrayList();

        public LayerFilterProxy(LayerFilter filter)
        {
            realFilter_ = filter;
        }

        public LayerFilter RealFilter
        {
            get { return realFilter_; }
            set { realFilter_ = value; }
        }

        public string Name
        {
            get { return realFilter_.Name; }
            set
            {
                realFilter_.Name = value;
                // The tree shows the new name at once.
                if (treeNode_ != null)
                    treeNode_.Text = value;
            }
        }

        /// <summary>Created on first use, so each proxy has exactly one record.</summary>
        public FilterRecord FilterRecord
        {
            get
            {
                if (filterRecord_ == null)
                    filterRecord_ = new FilterRecord(this);
                return filterRecord_;
            }
        }

        public TreeNode TreeNode
        {
            get { return treeNode_; }
            set { treeNode_ = value; }
        }

        /// <summary>The layer records that pass the filter, as of the last ResetLayers.</summary>
        public ArrayList Layers
        {
            get { return layers_; }
        }

        /// <summary>Collects again the layers of the manager that pass the filter; erased ones are left out.</summary>
        public void ResetLayers()
        {
            layers_.Clear();
            foreach (LayerRecord lr in LayerViewManager.Current.AllLayers)
            {
                if (!lr.RealLayer.IsErased && realFilter_.Filter(lr.RealLayer))
                    layers_.Add(lr);
            }
        }
    }
}
