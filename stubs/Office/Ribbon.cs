// Stand-in for Microsoft.Office.Tools.Ribbon, Office's ribbon runtime, which is not on these machines:
// the controls with the members that the designers set. Layout calls do nothing; the host raises Load
// with PerformLoad and a button's Click with PerformClick.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Microsoft.Office.Core;

namespace Microsoft.Office.Tools.Ribbon
{
    public class RibbonControlEventArgs : EventArgs
    {
    }

    public class RibbonUIEventArgs : EventArgs
    {
    }

    public class OfficeRibbon : Component
    {
        public string Name { get; set; }

        public string RibbonType { get; set; }

        public IList<RibbonTab> Tabs { get; } = new List<RibbonTab>();

        public event EventHandler<RibbonUIEventArgs> Load;

        public void PerformLoad()
        {
            Load?.Invoke(this, new RibbonUIEventArgs());
        }

        public void SuspendLayout()
        {
        }

        public void ResumeLayout(bool performLayout)
        {
        }
    }

    public class RibbonControl
    {
        public string Name { get; set; }

        public string Label { get; set; }

        public bool Enabled { get; set; } = true;

        public void SuspendLayout()
        {
        }

        public void ResumeLayout(bool performLayout)
        {
        }

        public void PerformLayout()
        {
        }
    }

    public class RibbonTab : RibbonControl
    {
        public IList<RibbonGroup> Groups { get; } = new List<RibbonGroup>();
    }

    public class RibbonGroup : RibbonControl
    {
        public IList<RibbonControl> Items { get; } = new List<RibbonControl>();
    }

    public class RibbonButton : RibbonControl
    {
        public RibbonControlSize ControlSize { get; set; }

        public Image Image { get; set; }

        public bool ShowImage { get; set; }

        public string ScreenTip { get; set; }

        public string SuperTip { get; set; }

        public event EventHandler<RibbonControlEventArgs> Click;

        /// <summary>
        /// Click is raised even when Enabled is false, unlike Office, where a disabled ribbon
        /// button cannot be clicked. The example host checks Enabled itself before calling this.
        /// </summary>
        public void PerformClick()
        {
            Click?.Invoke(this, new RibbonControlEventArgs());
        }
    }

    public class RibbonEditBox : RibbonControl
    {
        private string text = "";

        public string SizeString { get; set; }

        /// <summary>Reads "" once set to null.</summary>
        public string Text
        {
            get { return text; }
            set { text = value ?? ""; }
        }
    }

    public class RibbonLabel : RibbonControl
    {
    }

    public class RibbonSeparator : RibbonControl
    {
    }

    public class RibbonReadOnlyCollection : List<OfficeRibbon>
    {
        public T GetRibbon<T>() where T : OfficeRibbon
        {
            return (T)Find(ribbon => ribbon is T);
        }
    }
}
