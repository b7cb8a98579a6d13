/*
 * Carries the added or removed item to the handlers of a page's item events.
 */
using System;

namespace GALRIVAN.PrintingDesign
{
    public class ItemEventArgs : EventArgs
    {
        object item;

        public object Item
        {
            get { return item; }
            set { item = value; }
        }

        public ItemEventArgs(object item)
        {
            this.item = item;
        }
    }
}
