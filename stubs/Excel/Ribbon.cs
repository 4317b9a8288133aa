// 替身（stand-in）：Office (VSTO) 运行时的功能区类型（Microsoft.Office.Tools.Ribbon），
// 只含本项目调用的成员，以及宿主像用户点击、输入那样引发事件的方法。
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Microsoft.Office.Core
{
    public enum RibbonControlSize
    {
        RibbonControlSizeRegular = 0,
        RibbonControlSizeLarge = 1
    }
}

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
        public List<RibbonTab> Tabs { get; } = new List<RibbonTab>();

        public string Name { get; set; }

        public string RibbonType { get; set; }

        public event EventHandler<RibbonUIEventArgs> Load;

        public void SuspendLayout()
        {
        }

        public void ResumeLayout(bool performLayout)
        {
        }

        internal void OnLoad()
        {
            Load?.Invoke(this, new RibbonUIEventArgs());
        }
    }

    /// <summary>
    /// 宿主为工作簿创建的功能区，按类型取用
    /// </summary>
    public class RibbonReadOnlyCollection
    {
        private readonly IEnumerable<OfficeRibbon> ribbons;

        public RibbonReadOnlyCollection(IEnumerable<OfficeRibbon> ribbons)
        {
            this.ribbons = ribbons;
        }

        public T GetRibbon<T>() where T : OfficeRibbon
        {
            return ribbons.OfType<T>().FirstOrDefault();
        }
    }

    public abstract class RibbonComponent
    {
        public string Name { get; set; }

        public string Label { get; set; }

        /// <summary>
        /// Suspend, resume and perform layout have empty bodies in this stub, so calling them in
        /// any order changes nothing.
        /// </summary>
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

    public class RibbonTab : RibbonComponent
    {
        public List<RibbonGroup> Groups { get; } = new List<RibbonGroup>();
    }

    public class RibbonGroup : RibbonComponent
    {
        public List<RibbonControl> Items { get; } = new List<RibbonControl>();
    }

    /// <summary>
    /// Visible and Enabled start true here. A hidden or disabled control ignores PerformClick and
    /// EnterText in this stub, so a test can reach such a control only after setting both flags.
    /// </summary>
    public abstract class RibbonControl : RibbonComponent
    {
        public bool Visible { get; set; } = true;

        public bool Enabled { get; set; } = true;

        public string OfficeImageId { get; set; }

        public bool ShowImage { get; set; }

        public string ScreenTip { get; set; }

        public string SuperTip { get; set; }

        public Microsoft.Office.Core.RibbonControlSize ControlSize { get; set; }

        public event EventHandler<RibbonControlEventArgs> Click;

        /// <summary>
        /// 像用户点击一样引发 Click；隐藏或禁用的控件不响应
        /// </summary>
        public virtual void PerformClick()
        {
            if (Visible && Enabled)
            {
                Click?.Invoke(this, new RibbonControlEventArgs());
            }
        }
    }

    public class RibbonButton : RibbonControl
    {
    }

    public class RibbonSeparator : RibbonControl
    {
    }

    public class RibbonSplitButton : RibbonControl
    {
        public List<RibbonControl> Items { get; } = new List<RibbonControl>();

        public Microsoft.Office.Core.RibbonControlSize ItemSize { get; set; }
    }

    public class RibbonToggleButton : RibbonControl
    {
        public bool Checked { get; set; }

        /// <summary>
        /// 点击先切换 Checked，再引发 Click
        /// </summary>
        public override void PerformClick()
        {
            if (Visible && Enabled)
            {
                Checked = !Checked;
                base.PerformClick();
            }
        }
    }

    public class RibbonEditBox : RibbonControl
    {
        public string Text { get; set; }

        public event EventHandler<RibbonControlEventArgs> TextChanged;

        /// <summary>
        /// 像用户输入文字并确认一样设置 Text 并引发 TextChanged
        /// </summary>
        public void EnterText(string text)
        {
            if (Visible && Enabled)
            {
                Text = text;
                TextChanged?.Invoke(this, new RibbonControlEventArgs());
            }
        }
    }
}
