/*
 * Combines a scrolling panel that holds the PageView with the Property editor docked on the right.
 * Page and GetDataTableDelegate pass through to these two, and the view reports selections back
 * through SelectItem.
 */
using System.Windows.Forms;

namespace GALRIVAN.PrintingDesign
{
    /// <summary>
    /// Designer: the page in a scrolling area, and beside it the editor of the selected item.
    /// </summary>
    public class PageControl : UserControl
    {
        private Panel pagePanel;
        private PageView pageView;
        private Property property;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Setting another page also resets the editor.
        /// </summary>
        public Page Page
        {
            get { return pageView.Page; }
            set
            {
                pageView.Page = value;
                // Without the reset the editor would keep writing into an item of the previous
                // page.
                property.Reset();
            }
        }

        public GetDataTable GetDataTableDelegate
        {
            get { return property.GetDataTableDelegate; }
            set { property.GetDataTableDelegate = value; }
        }

        public PageControl()
        {
            InitializeComponent();
            // pageView exists only after InitializeComponent; this back link lets the view call
            // SelectItem.
            pageView.PageControl = this;
        }

        /// <summary>
        /// Called by PageView when an item is selected: the editor shows that item.
        /// </summary>
        public void SelectItem(AbstractItem item)
        {
            property.Item = item;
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
            this.pagePanel = new System.Windows.Forms.Panel();
            this.pageView = new GALRIVAN.PrintingDesign.PageView();
            this.property = new GALRIVAN.PrintingDesign.Property();
            this.pagePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pagePanel
            // 
            this.pagePanel.AutoScroll = true;
            this.pagePanel.Controls.Add(this.pageView);
            this.pagePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pagePanel.Name = "pagePanel";
            // 
            // pageView
            // 
            this.pageView.BackColor = System.Drawing.Color.White;
            this.pageView.Location = new System.Drawing.Point(0, 0);
            this.pageView.Name = "pageView";
            // 
            // property
            // 
            this.property.Dock = System.Windows.Forms.DockStyle.Right;
            this.property.Name = "property";
            this.property.Size = new System.Drawing.Size(200, 560);
            // 
            // PageControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pagePanel);
            this.Controls.Add(this.property);
            this.Name = "PageControl";
            this.Size = new System.Drawing.Size(700, 560);
            this.pagePanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
