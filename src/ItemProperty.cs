/*
 * Edits an Item's DataField through a combo box that lists the columns of the item's DataTable and
 * also takes typed text. Setting Entity moves the DataTableChanged subscription to the new item
 * and reloads the list, and each text change of the box is written back to the current item.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace GALRIVAN.PrintingDesign
{
    /// <summary>
    /// Editor of a single-field item: its DataField, picked from the columns of its table or typed.
    /// </summary>
    public class ItemProperty : UserControl
    {
        private Item entity = null;
        private GetDataTable getDataTableDelegate = null;

        private Label dataFieldLabel;
        private ComboBox dataFieldBox;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The list is filled again whenever the item's table changes.
        /// </summary>
        public Item Entity
        {
            get { return entity; }
            set
            {
                // Unhooking the old item keeps its table changes from reloading this editor after
                // it has moved on.
                if (entity != null)
                {
                    entity.DataTableChanged -= new ValueChanged(entity_DataTableChanged);
                }

                entity = value;

                if (entity != null)
                {
                    entity.DataTableChanged += new ValueChanged(entity_DataTableChanged);
                }
                LoadColumns();
            }
        }

        public GetDataTable GetDataTableDelegate
        {
            get { return getDataTableDelegate; }
            set { getDataTableDelegate = value; }
        }

        public ItemProperty()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills box with the column names of table, then shows text. Clearing the box may raise
        /// its TextChanged, so the caller reads text before.
        /// </summary>
        internal static void LoadColumns(ComboBox box, DataTable table, string text)
        {
            box.Items.Clear();

            if (table != null)
            {
                foreach (DataColumn column in table.Columns)
                {
                    box.Items.Add(column.ColumnName);
                }
            }
            // Set last, so the text survives the clearing; text that is not in the list still
            // shows, since the box accepts free text.
            box.Text = text;
        }

        private void LoadColumns()
        {
            if (entity != null)
            {
                // DataField is read as an argument before the box is cleared, so a TextChanged
                // raised by Clear that writes into the item is undone when the text is set back.
                LoadColumns(dataFieldBox, entity.DataTable, entity.DataField);
            }
            else
            {
                // With no item the handler writes nowhere, so emptying the box changes no item.
                LoadColumns(dataFieldBox, null, "");
            }
        }

        /// <summary>
        /// Empties the editor and lets go of its item.
        /// </summary>
        public void Reset()
        {
            // Goes through the setter so the item's DataTableChanged handler is removed as well.
            Entity = null;
        }

        void entity_DataTableChanged(object sender, EventArgs e)
        {
            LoadColumns();
        }

        void dataFieldBox_TextChanged(object sender, EventArgs e)
        {
            if (entity != null)
            {
                // Writes on every change, keystrokes included: typing Num sets DataField to N, Nu
                // and then Num.
                entity.DataField = dataFieldBox.Text;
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
            this.dataFieldLabel = new System.Windows.Forms.Label();
            this.dataFieldBox = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // dataFieldLabel
            // 
            this.dataFieldLabel.AutoSize = true;
            this.dataFieldLabel.Location = new System.Drawing.Point(3, 6);
            this.dataFieldLabel.Name = "dataFieldLabel";
            this.dataFieldLabel.Text = "DataField";
            // 
            // dataFieldBox
            // 
            this.dataFieldBox.Location = new System.Drawing.Point(66, 3);
            this.dataFieldBox.Name = "dataFieldBox";
            this.dataFieldBox.Size = new System.Drawing.Size(100, 21);
            this.dataFieldBox.TextChanged += new System.EventHandler(this.dataFieldBox_TextChanged);
            // 
            // ItemProperty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataFieldLabel);
            this.Controls.Add(this.dataFieldBox);
            this.Name = "ItemProperty";
            this.Size = new System.Drawing.Size(169, 188);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
