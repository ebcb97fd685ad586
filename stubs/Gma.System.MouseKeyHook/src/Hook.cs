// Stand-in for Gma.System.MouseKeyHook: mouse clicks inside this application, seen through a message filter.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Gma.System.MouseKeyHook
{
    public interface IKeyboardMouseEvents : IDisposable
    {
        /// <summary>
        /// Only MouseClick is declared in this stub, while the library's IKeyboardMouseEvents also
        /// has key, mouse move, down, up, wheel and double-click events.
        /// </summary>
        event MouseEventHandler MouseClick;
    }

    public static class Hook
    {
        public static IKeyboardMouseEvents AppEvents() => new AppEventFacade();
    }

    internal class AppEventFacade : IKeyboardMouseEvents, IMessageFilter
    {
        // WM_LBUTTONDOWN/UP, WM_RBUTTONDOWN/UP, WM_MBUTTONDOWN/UP
        private static readonly int[] Messages = { 0x201, 0x202, 0x204, 0x205, 0x207, 0x208 };
        private static readonly MouseButtons[] Buttons = { MouseButtons.Left, MouseButtons.Right, MouseButtons.Middle };
        private MouseButtons down = MouseButtons.None;

        public AppEventFacade() => Application.AddMessageFilter(this);

        public event MouseEventHandler MouseClick;

        public bool PreFilterMessage(ref Message m)
        {
            int i = Array.IndexOf(Messages, m.Msg);
            if (i < 0) return false;
            MouseButtons button = Buttons[i / 2];
            if (i % 2 == 0)
                down = button;
            else if (down == button)
            {
                down = MouseButtons.None;
                Point p = Control.MousePosition;
                MouseClick?.Invoke(this, new MouseEventArgs(button, 1, p.X, p.Y, 0));
            }
            return false;
        }

        public void Dispose() => Application.RemoveMessageFilter(this);
    }
}
