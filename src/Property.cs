/*
 * Hosts the editor for the selected design item, choosing an ItemProperty or a TableItemProperty
 * by the item's type. It hands that editor the item and a GetDataTable callback. Setting Item
 * rebuilds the editor through LoadInit, which also uses the callback to fill in a missing
 * DataTable from the item's DataSourceDesign.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace GALRIVAN.PrintingDesign
{
    /// <summary>
    /// Returns a DataTable for a data source; the host sets it so that editors can load tables.
    /// </summary>
    public delegate DataTable GetDataTable(DataSource datasource);

    public class Property : UserControl 
    {
        private GetDataTable getDataTableDelegate = null;
        public GetDataTable GetDataTableDelegate
        {
            // The callback is also passed to the editor already shown, so the editor receives it
            // whether Item was set before or after.
            set
            {
                getDataTableDelegate = value;
                if (editor is ItemProperty)
                {                    
                    ((ItemProperty)editor).GetDataTableDelegate = value;
                }

                if (editor is TableItemProperty)
                {
                    ((TableItemProperty)editor).GetDataTableDelegate = value;
                }
            }
            get { return getDataTableDelegate; }
        }

        private AbstractItem item = null;
        public AbstractItem Item
        {
            get { return item; }
            set 
            {
                item = value;

                LoadInit();
            }
        }

        private Control editor = null;

        private System.ComponentModel.IContainer components = null;

        public Property()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the editor each time Item is set. For an item that is neither kind, the
        /// previous editor stays; an editor that is replaced is disposed.
        /// </summary>
        public void LoadInit()
        {
            Control old = editor;
            // Clearing first means the editor is always added back below, even when it was kept.
            this.Controls.Clear();

            if (item is Item)
            {
                editor = new ItemProperty();
                editor.Dock = DockStyle.Fill;
                ((ItemProperty)editor).Entity = (Item)item;
                ((ItemProperty)editor).GetDataTableDelegate = GetDataTableDelegate;
            }

            if (item is TableItem)
            {
                editor = new TableItemProperty();
                editor.Dock = DockStyle.Fill;
                ((TableItemProperty)editor).Entity = (TableItem)item;
                ((TableItemProperty)editor).GetDataTableDelegate = GetDataTableDelegate;
            }

            if (old != null && old != editor) old.Dispose();

            if (GetDataTableDelegate != null)
            {
                try
                {
                    // This runs only when the item has no table yet. Any failure, including a null
                    // item, is swallowed and leaves the table unset.
                    if (item.DataTable == null) item.DataTable = GetDataTableDelegate(item.DataSourceDesign);
                }
                catch (Exception)
                {
                }
            }

            this.Controls.Add(editor);
        }

        /// <summary>
        /// Passes the call to the current editor, and does nothing before an editor of either kind
        /// exists.
        /// </summary>
        public void Reset()
        {
            if (editor is ItemProperty)
            {
                ((ItemProperty)editor).Reset();
            }

            if (editor is TableItemProperty)
            {
                ((TableItemProperty)editor).Reset();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "Property";
            this.Size = new System.Drawing.Size(169, 188);
            this.ResumeLayout(false);
        }
    }
}
