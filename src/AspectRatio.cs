/*
 * Keeps a list of controls, each with its starting bounds and four factors, and on every Resize of
 * the form sets each control's bounds to the starting bounds plus factor times the change in
 * client size. The constructor records the form's client size as the baseline, so controls should
 * be added while the form still has that size.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace VisualGitSafe
{
    /// <summary>
    /// Moves and sizes controls when their form is resized. Each factor says how much of the
    /// change in the form's client width (left, width) or height (top, height) a control takes on.
    /// </summary>
    public class AspectRatio
    {
        private class Item
        {
            public Control Control;
            /// <summary>
            /// Bounds as they were when AddControl ran. Every resize is worked out from these, so
            /// rounding never builds up over many resizes.
            /// </summary>
            public Rectangle Bounds;
            public double Left;
            public double Width;
            public double Top;
            public double Height;
        }

        private Form _form;
        private Size _clientSize;
        private List<Item> _items = new List<Item>();

        public AspectRatio(Form form)
        {
            _form = form;
            _clientSize = form.ClientSize;
            _form.Resize += new EventHandler(this.form_Resize);
        }
        public void AddControl(Control control, double left, double width, double top, double height)
        {
            Item item = new Item();
            item.Control = control;
            item.Bounds = control.Bounds;
            item.Left = left;
            item.Width = width;
            item.Top = top;
            item.Height = height;
            _items.Add(item);
        }

        private void form_Resize(object sender, EventArgs e)
        {
            int dx = _form.ClientSize.Width - _clientSize.Width;
            int dy = _form.ClientSize.Height - _clientSize.Height;
            foreach (Item item in _items)
            {
                // Example: with dx 101, a Width factor of 1 gives width +101 and a Left factor of
                // 0.5 gives left +50, since Math.Round takes 50.5 to the even 50.
                item.Control.SetBounds(
                    item.Bounds.Left + (int)Math.Round(item.Left * dx),
                    item.Bounds.Top + (int)Math.Round(item.Top * dy),
                    item.Bounds.Width + (int)Math.Round(item.Width * dx),
                    item.Bounds.Height + (int)Math.Round(item.Height * dy));
            }
        }
    }
}
