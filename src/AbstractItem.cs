/*
 * Holds the shared state of a design element placed on a page: its data binding, selection flag,
 * position, size, name and a free Tag slot. The position, size, selection and table setters raise
 * their change event only when the new value differs, so assigning the same value is silent.
 * PageView listens to SelectedChanged to keep a single item selected, and it keeps the control
 * that displays the item in Tag.
 */
using System;
using System.Drawing;
using System.Data;

namespace GALRIVAN.PrintingDesign
{
    /// <summary>
    /// Base for Item and TableItem. PageView, Property and PrintDoc choose a view, an editor or a
    /// drawing routine by testing which of the two an instance is.
    /// </summary>
    public abstract class AbstractItem : GraphicElement
    {
        private object dataBound = null;
        private DataSource dataSourceDesign = null;
        /// <summary>
        /// The setter compares by reference, so assigning a different table instance raises
        /// DataTableChanged even when the contents match.
        /// </summary>
        private DataTable dataTable = null;

        private bool selected = false;

        /// <summary>
        /// A new item starts at the origin with a box of 75 by 10 units.
        /// </summary>
        private Point position = new Point(0, 0);
        private int width = 75;
        private int height = 10;

        private string name = null;
        private object tag = null;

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

        public DataTable DataTable
        {
            get { return dataTable; }
            set
            {
                if (dataTable != value)
                {
                    dataTable = value;
                    RaiseDataTableChanged();
                }
            }
        }

        public bool Selected
        {
            get { return selected; }
            set
            {
                if (selected != value)
                {
                    selected = value;
                    RaiseSelectedChanged();
                }
            }
        }

        public Point Position
        {
            get { return position; }
            set
            {
                // Coordinates are compared one by one, so assigning an equal point does not raise
                // PositionChanged.
                if (position.X != value.X || position.Y != value.Y)
                {
                    position = value;
                    RaisePositionChanged();
                }
            }
        }

        public int Width
        {
            get { return width; }
            set
            {
                // Width and Height share SizeChanged, so changing both raises the event twice.
                if (width != value)
                {
                    width = value;
                    RaiseSizeChanged();
                }
            }
        }

        public int Height
        {
            get { return height; }
            set
            {
                if (height != value)
                {
                    height = value;
                    RaiseSizeChanged();
                }
            }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        public event ValueChanged PositionChanged;
        public event ValueChanged SizeChanged;
        public event ValueChanged SelectedChanged;
        public event ValueChanged DataTableChanged;

        private void RaisePositionChanged()
        {
            if (PositionChanged != null)
            {
                PositionChanged(this, EventArgs.Empty);
            }
        }

        private void RaiseSizeChanged()
        {
            if (SizeChanged != null)
            {
                SizeChanged(this, EventArgs.Empty);
            }
        }

        private void RaiseSelectedChanged()
        {
            if (SelectedChanged != null)
            {
                SelectedChanged(this, EventArgs.Empty);
            }
        }

        private void RaiseDataTableChanged()
        {
            if (DataTableChanged != null)
            {
                DataTableChanged(this, EventArgs.Empty);
            }
        }
    }
}
