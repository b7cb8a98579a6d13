/*
 * Edits a TableItem: heightBox holds its Height, fieldList holds the very TableItemField objects
 * of its Items, and dataFieldBox and widthBox edit the field selected in the list. LoadField fills
 * those two boxes from the selection and runs on a new entity, a new selection, a table change and
 * a removal. Each change handler writes into the item or field and then calls ShowFields, which
 * invalidates the view kept in the item's Tag.
 */
using System;
using System.Windows.Forms;

namespace GALRIVAN.PrintingDesign
{
    /// <summary>
    /// Editor of a table item: its row Height and its fields, each a DataField and a Width. Edits
    /// go straight into the item and show in its view.
    /// </summary>
    public class TableItemProperty : UserControl
    {
        private TableItem entity = null;
        private GetDataTable getDataTableDelegate = null;

        private Label heightLabel;
        private NumericUpDown heightBox;
        private ListBox fieldList;
        private Button addButton;
        private Button removeButton;
        private Label dataFieldLabel;
        private ComboBox dataFieldBox;
        private Label widthLabel;
        private NumericUpDown widthBox;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The column list is filled again whenever the item's table changes.
        /// </summary>
        public TableItem Entity
        {
            get { return entity; }
            set
            {
                if (entity != null)
                {
                    entity.DataTableChanged -= new ValueChanged(entity_DataTableChanged);
                }

                // Empties the boxes before taking the new item, so that no item takes their
                // values.
                entity = null;
                // Clearing the list can change the selection and so run LoadField, which, with no
                // field selected, only empties the boxes.
                fieldList.Items.Clear();
                // With entity null the ValueChanged handler writes nothing, so neither the old nor
                // the new item's Height becomes 0.
                heightBox.Value = 0;
                entity = value;

                if (entity != null)
                {
                    entity.DataTableChanged += new ValueChanged(entity_DataTableChanged);
                    // The box ranges from 0 to 10000, so a Height outside that range makes this
                    // assignment throw.
                    heightBox.Value = entity.Height;

                    // The list holds the same objects as Items, so editing a list entry edits the
                    // item's field.
                    foreach (TableItemField field in entity.Items)
                    {
                        fieldList.Items.Add(field);
                    }
                }
                // No entry is selected yet, so the field boxes come up empty.
                LoadField();
            }
        }

        public GetDataTable GetDataTableDelegate
        {
            get { return getDataTableDelegate; }
            set { getDataTableDelegate = value; }
        }

        /// <summary>
        /// The field selected in the list, or null.
        /// </summary>
        private TableItemField Field
        {
            get { return (TableItemField)fieldList.SelectedItem; }
        }

        public TableItemProperty()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Empties the editor and lets go of its item.
        /// </summary>
        public void Reset()
        {
            Entity = null;
        }

        /// <summary>
        /// Shows the selected field's DataField, among the columns of the item's table, and Width;
        /// empty where no field is selected.
        /// </summary>
        private void LoadField()
        {
            TableItemField field = Field;

            if (field != null)
            {
                // entity is set here, because fields reach the list only through an entity.
                // DataField is read before the box is cleared, which guards it against the
                // TextChanged that clearing may raise.
                ItemProperty.LoadColumns(dataFieldBox, entity.DataTable, field.DataField);
                widthBox.Value = field.Width;
            }
            else
            {
                ItemProperty.LoadColumns(dataFieldBox, null, "");
                // With no field selected, the width handler writes nowhere.
                widthBox.Value = 0;
            }
        }

        /// <summary>
        /// Repaints the item's view, if PageView has made one.
        /// </summary>
        private void ShowFields()
        {
            if (entity.Tag != null)
            {
                ((Control)entity.Tag).Invalidate();
            }
        }

        void entity_DataTableChanged(object sender, EventArgs e)
        {
            LoadField();
        }

        void heightBox_ValueChanged(object sender, EventArgs e)
        {
            if (entity != null)
            {
                entity.Height = (int)heightBox.Value;
            }
        }

        void fieldList_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadField();
        }

        void addButton_Click(object sender, EventArgs e)
        {
            if (entity != null)
            {
                // A new field has no DataField and a Width of 75; selecting it runs LoadField, so
                // the boxes show those values.
                TableItemField field = new TableItemField();
                entity.Items.Add(field);
                fieldList.Items.Add(field);
                fieldList.SelectedItem = field;
                ShowFields();
            }
        }

        void removeButton_Click(object sender, EventArgs e)
        {
            TableItemField field = Field;

            if (field != null)
            {
                // Removed from both lists so they stay in step; LoadField then shows the new
                // selection, or none.
                entity.Items.Remove(field);
                fieldList.Items.Remove(field);
                LoadField();
                ShowFields();
            }
        }

        void dataFieldBox_TextChanged(object sender, EventArgs e)
        {
            TableItemField field = Field;

            if (field != null)
            {
                field.DataField = dataFieldBox.Text;
                // Puts the field in its place again so that the list shows the new name.
                fieldList.Items[fieldList.SelectedIndex] = field;
                ShowFields();
            }
        }

        void widthBox_ValueChanged(object sender, EventArgs e)
        {
            TableItemField field = Field;

            if (field != null)
            {
                field.Width = (int)widthBox.Value;
                ShowFields();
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

        /// <summary>
        /// DisplayMember DataField makes each list entry show its field's DataField.
        /// </summary>
        private void InitializeComponent()
        {
            this.heightLabel = new System.Windows.Forms.Label();
            this.heightBox = new System.Windows.Forms.NumericUpDown();
            this.fieldList = new System.Windows.Forms.ListBox();
            this.addButton = new System.Windows.Forms.Button();
            this.removeButton = new System.Windows.Forms.Button();
            this.dataFieldLabel = new System.Windows.Forms.Label();
            this.dataFieldBox = new System.Windows.Forms.ComboBox();
            this.widthLabel = new System.Windows.Forms.Label();
            this.widthBox = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.heightBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.widthBox)).BeginInit();
            this.SuspendLayout();
            // 
            // heightLabel
            // 
            this.heightLabel.AutoSize = true;
            this.heightLabel.Location = new System.Drawing.Point(3, 6);
            this.heightLabel.Name = "heightLabel";
            this.heightLabel.Text = "Height";
            // 
            // heightBox
            // 
            this.heightBox.Location = new System.Drawing.Point(66, 3);
            this.heightBox.Maximum = new decimal(10000);
            this.heightBox.Name = "heightBox";
            this.heightBox.Size = new System.Drawing.Size(100, 20);
            this.heightBox.ValueChanged += new System.EventHandler(this.heightBox_ValueChanged);
            // 
            // fieldList
            // 
            this.fieldList.DisplayMember = "DataField";
            this.fieldList.Location = new System.Drawing.Point(3, 29);
            this.fieldList.Name = "fieldList";
            this.fieldList.Size = new System.Drawing.Size(163, 69);
            this.fieldList.SelectedIndexChanged += new System.EventHandler(this.fieldList_SelectedIndexChanged);
            // 
            // addButton
            // 
            this.addButton.Location = new System.Drawing.Point(3, 104);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(80, 23);
            this.addButton.Text = "Add";
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // removeButton
            // 
            this.removeButton.Location = new System.Drawing.Point(86, 104);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new System.Drawing.Size(80, 23);
            this.removeButton.Text = "Remove";
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // dataFieldLabel
            // 
            this.dataFieldLabel.AutoSize = true;
            this.dataFieldLabel.Location = new System.Drawing.Point(3, 136);
            this.dataFieldLabel.Name = "dataFieldLabel";
            this.dataFieldLabel.Text = "DataField";
            // 
            // dataFieldBox
            // 
            this.dataFieldBox.Location = new System.Drawing.Point(66, 133);
            this.dataFieldBox.Name = "dataFieldBox";
            this.dataFieldBox.Size = new System.Drawing.Size(100, 21);
            this.dataFieldBox.TextChanged += new System.EventHandler(this.dataFieldBox_TextChanged);
            // 
            // widthLabel
            // 
            this.widthLabel.AutoSize = true;
            this.widthLabel.Location = new System.Drawing.Point(3, 163);
            this.widthLabel.Name = "widthLabel";
            this.widthLabel.Text = "Width";
            // 
            // widthBox
            // 
            this.widthBox.Location = new System.Drawing.Point(66, 160);
            this.widthBox.Maximum = new decimal(10000);
            this.widthBox.Name = "widthBox";
            this.widthBox.Size = new System.Drawing.Size(100, 20);
            this.widthBox.ValueChanged += new System.EventHandler(this.widthBox_ValueChanged);
            // 
            // TableItemProperty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.heightLabel);
            this.Controls.Add(this.heightBox);
            this.Controls.Add(this.fieldList);
            this.Controls.Add(this.addButton);
            this.Controls.Add(this.removeButton);
            this.Controls.Add(this.dataFieldLabel);
            this.Controls.Add(this.dataFieldBox);
            this.Controls.Add(this.widthLabel);
            this.Controls.Add(this.widthBox);
            this.Name = "TableItemProperty";
            this.Size = new System.Drawing.Size(169, 188);
            ((System.ComponentModel.ISupportInitialize)(this.heightBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.widthBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
