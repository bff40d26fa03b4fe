/*
 * Provides a DataGridView subclass whose constructor only calls an empty Init, so the grid keeps
 * WinForms defaults until SetupGridView is called to apply fixed behaviour, header, row and colour
 * settings. A companion row subclass stores a string through its mControlName property.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Autodesk.InfoCenter
{
    class ICDataGridView : DataGridView
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ICDataGridView()
        {
            Init();
        }

        private void Init()
        {
        }

        /// <summary>
        /// Set the defaul style of gridview
        /// </summary>
        internal void SetupGridView()
        {
            // Behavior
            ShowCellToolTips = false;
            ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            // Fill makes the columns share the grid's full width, so column widths follow the
            // control's size rather than cell content. With AutoSizeRowsMode set to None, row
            // heights stay fixed.
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;

            this.Dock = DockStyle.None;
            // COLUMN HEADERS

            ColumnHeadersDefaultCellStyle.Font = new Font(this.Font, FontStyle.Regular);
            ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;

            // ROWS

            AllowUserToAddRows = false;
            CellBorderStyle = DataGridViewCellBorderStyle.None;
            RowHeadersVisible = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            BackgroundColor = Color.White;
            AllowUserToOrderColumns = true;
        }

    }

    class ICDataGridViewRow : DataGridViewRow
    {
        string Name;
        public void ICDataGridView() 
        { 
            this.Resizable = DataGridViewTriState.False; 
        }

        public string mControlName
        {
            set
            {
                Name = value;
            }
            get
            {
                return Name;
            }

        }
    }
}
