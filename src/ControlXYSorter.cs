using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TelveDex
{
    /// <summary>
    /// Gives the children of a control their tab order from their positions.
    /// </summary>
    class ControlXYSorter
    {
        private ControlXYSorter()
        {
        }

        /// <summary>
        /// Children get TabIndex 0, 1, 2 ... in reading order: top to bottom, and left to right
        /// among controls at the same height.
        /// </summary>
        public static void setTabOrderControls(Control parent)
        {
            List<Control> controls = new List<Control>();
            foreach (Control control in parent.Controls)
            {
                controls.Add(control);
            }

            controls.Sort(delegate(Control a, Control b)
            {
                if (a.Top != b.Top)
                    return a.Top.CompareTo(b.Top);
                return a.Left.CompareTo(b.Left);
            });

            for (int i = 0; i < controls.Count; i++)
            {
                controls[i].TabIndex = i;
            }
        }
    }
}
