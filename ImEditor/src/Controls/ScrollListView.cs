/*
 * Raises HScroll or VScroll when the list view's window receives a horizontal or vertical scroll
 * message. The event is raised before the base handling runs, so handlers run before the list
 * itself processes the scroll message.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace ImEditor.Controls
{
    public class ScrollListView : ListView
    {
        #region Class - Construction
        public ScrollListView()
            : base()
        {
        }

        public ScrollListView(IContainer container) : this()
        {
            container.Add(this);
        }
        #endregion

        #region Class - Private Constant
        /// <summary>
        /// Window message ids compared with Message.Msg in WndProc.
        /// </summary>
        private const int WM_HSCROLL = 276; // Horizontal scroll = 0x0114
        private const int WM_VSCROLL = 277; // Vertical scroll = 0x0115
        #endregion

        #region Class - Public Method
        protected override void WndProc(ref Message m)
        {
            // Every message, scroll or not, still goes on to base.WndProc after any event is
            // raised.
            if (m.Msg == WM_HSCROLL)
            {
                if (this.HScroll != null)
                {
                    this.HScroll(this, new EventArgs());
                }
            }
            else if (m.Msg == WM_VSCROLL)
            {
                if (this.VScroll != null)
                {
                    this.VScroll(this, new EventArgs());
                }
            }

            base.WndProc(ref m);
        }
        #endregion

        #region Class - Public Event
        public event EventHandler HScroll;

        public event EventHandler VScroll;
        #endregion
    }
}
