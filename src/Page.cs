/*
 * Models one printable page: its size in design units, its physical size in millimetres, an
 * optional background image, a data binding and the ordered list of items placed on it. Items are
 * added, removed and cleared through methods that first update the list and then raise the
 * matching event, which is how PageView keeps its controls in step. PrintDoc reads Dpm and Items
 * to scale and draw each element.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

namespace GALRIVAN.PrintingDesign
{
    public class Page : GraphicElement
    {
        /// <summary>
        /// The defaults are 480 by 680 units for a 210 by 297 millimetre sheet.
        /// </summary>
        private int width = 480;
        private int height = 680;

        private double widthInMilimeter = 210;
        private double heightInMilimeter = 297;

        private List<AbstractItem> items = new List<AbstractItem>();

        private object dataBound = null;
        private DataSource dataSourceDesign = null;
        private System.Data.DataTable dataTable = null;
        private Image backgroundImage = null;

        private string name = null;

        public object DataBound
        {
            get { return dataBound; }
            set { dataBound = value; }
        }

        public DataSource DataSourceDesign
        {
            get { return dataSourceDesign; }
            set { dataSourceDesign = value; }
        }

        public System.Data.DataTable DataTable
        {
            get { return dataTable; }
            set { dataTable = value; }
        }

        public Image BackgroundImage
        {
            get { return backgroundImage; }
            // The change event is raised after Width is adjusted, and no SizeChanged is raised
            // for the new width.
            set
            {
                backgroundImage = value;

                if (value != null)
                {
                    // The page height is kept and the width follows the image's aspect ratio. A
                    // 1000 by 1414 image gives a rate of 1.414, and a height of 680 then gives 680
                    // / 1.414 = 480.9, truncated to a width of 480.
                    double rate = backgroundImage.Height * 1d / backgroundImage.Width;
                    Width = (int)(height / rate);
                }
                RaiseBackgroundImageChanged();
            }
        }

        public int Width
        {
            get { return width; }
            set { width = value; }
        }

        public int Height 
        {
            get { return height; }
            set { height = value; }
        }

        public double Rate 
        {
            get { return width * 1d / height; }
        }

        /// <summary>
        /// Design units per millimetre across the width, which PrintDoc uses to convert positions.
        /// The defaults give 480 / 210 ≈ 2.29.
        /// </summary>
        public double Dpm
        {
            get { return width * 1d / WidthInMilimeter; }
        }

        public double WidthInMilimeter 
        {
            get { return widthInMilimeter; }
            set { widthInMilimeter = value; }
        }

        public double HeightInMilimeter 
        {
            get { return heightInMilimeter; }
            set { heightInMilimeter = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Always reads as an empty string and ignores assignments.
        /// </summary>
        public string DataField
        {
            get { return ""; }
            set { }
        }

        /// <summary>
        /// Always reads as the point (0, 0) and ignores assignments.
        /// </summary>
        public Point Position 
        {
            get { return new Point(); }
            set { }
        }

        public event ValueChanged SizeChanged;
        public event ValueChanged BackgroundImageChanged;

        public event ItemAdded ItemAdded;
        public event ItemRemoved ItemRemoved;
        public event ItemClear ItemClear;

        public void RaiseBackgroundImageChanged()
        {
            if (BackgroundImageChanged != null)
            {
                BackgroundImageChanged(this, EventArgs.Empty);
            }
        }

        public void RaiseSizeChanged()
        {
            if (SizeChanged != null)
            {
                SizeChanged(this, EventArgs.Empty);
            }
        }

        public void RaiseItemAdded(AbstractItem i)
        {
            if (ItemAdded != null)
            {
                ItemAdded(this, new ItemEventArgs(i));
            }
        }

        public void RaiseItemRemoved(AbstractItem i)
        {
            if (ItemRemoved != null)
            {
                ItemRemoved(this, new ItemEventArgs(i));
            }
        }

        public void RaiseItemClear()
        {
            if (ItemClear != null)
            {
                ItemClear(this, EventArgs.Empty);
            }
        }

        public Page()
        {
        }

        /// <summary>
        /// The list accepts the same item more than once, and ItemAdded fires only after the item
        /// is already in the list.
        /// </summary>
        public void AddItem(AbstractItem i)
        {
            items.Add(i);
            RaiseItemAdded(i);
        }

        public void RemoveItem(AbstractItem i)
        {
            // ItemRemoved is raised whether or not the item was in the list, because the result of
            // Remove is not checked.
            items.Remove(i);
            RaiseItemRemoved(i);
        }

        public void Clear()
        {
            items.Clear();
            RaiseItemClear();
        }

        public AbstractItem[] Items 
        {
            // Returns a new array on each call, so callers can loop over it while the page's list
            // changes.
            get { return items.ToArray();}
        }

        public override string ToString()
        {
            return name;
        }
    }
}
