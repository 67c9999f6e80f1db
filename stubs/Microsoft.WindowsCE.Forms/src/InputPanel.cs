// Stand-in for Microsoft.WindowsCE.Forms (Windows Mobile only): the on-screen keyboard (SIP) as the
// screens use it. It draws nothing; it keeps the open/closed state and reports the keyboard's area.
using System;
using System.ComponentModel;
using System.Drawing;

namespace Microsoft.WindowsCE.Forms
{
    /// <summary>
    /// The on-screen keyboard of a 240x320 device: 80 pixels high, across the bottom of the screen.
    /// </summary>
    public class InputPanel : Component
    {
        private bool venabled;

        public event EventHandler EnabledChanged;

        public InputPanel(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>
        /// Whether the keyboard is open; EnabledChanged is raised only when the value changes.
        /// </summary>
        public bool Enabled
        {
            get { return venabled; }
            set
            {
                if (venabled == value)
                    return;
                venabled = value;
                if (EnabledChanged != null)
                    EnabledChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The keyboard's rectangle in screen coordinates.
        /// </summary>
        public Rectangle Bounds
        {
            get { return new Rectangle(0, 240, 240, 80); }
        }
    }
}
