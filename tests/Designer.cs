using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace GALRIVAN.PrintingDesign.Tests
{
    /// <summary>
    /// Drives the designer as a user does: mouse events on an item's view, controls found by name.
    /// </summary>
    public static class Designer
    {
        public static void Mouse(AbstractItem item, string name, int x, int y)
        {
            MethodInfo method = typeof(Control).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic);
            method.Invoke(item.Tag, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        public static void Click(AbstractItem item)
        {
            Mouse(item, "OnMouseDown", 2, 2);
            Mouse(item, "OnMouseUp", 2, 2);
        }

        public static T Find<T>(Control control, string name) where T : Control
        {
            return (T)control.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// A PageControl on the page, shown in a form.
        /// </summary>
        public static PageControl Show(Page page, GetDataTable getDataTable)
        {
            PageControl control = new PageControl();
            control.GetDataTableDelegate = getDataTable;
            control.Page = page;
            Form form = new Form();
            form.Size = new Size(800, 800);
            form.Controls.Add(control);
            form.Show();
            return control;
        }
    }
}
