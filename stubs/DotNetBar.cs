// Stand-in for DevComponents DotNetBar, an outside control library that can't be had here.
// Only the types and members the program uses: ButtonX, DataGridViewX, DataGridViewProgressBarXColumn,
// TabItem and TabControlPanel, and TabStrip, the host that shows one TabItem's panel at a time.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eButtonColor { OrangeWithBackground }

    public enum eDotNetBarStyle { StyleManagerControlled }

    /// <summary>
    /// ColorTable and Style are only stored in this stub and never read, so the button paints as a
    /// plain WinForms Button, unlike DotNetBar's ButtonX, which draws itself in the chosen color
    /// scheme.
    /// </summary>
    public class ButtonX : Button
    {
        public eButtonColor ColorTable { get; set; }
        public eDotNetBarStyle Style { get; set; }
    }

    /// <summary>A tab page of a TabStrip; it keeps its own Visible flag, as the program reads it back.</summary>
    public class TabItem : Component
    {
        private bool visible = true;
        private string text = "";
        public TabStrip Parent { get; internal set; }
        public TabControlPanel AttachedControl { get; set; }
        public string Name { get; set; }
        public event EventHandler Click;

        public string Text
        {
            get { return text; }
            set { text = value; Parent?.Relayout(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Parent?.Relayout(); }
        }

        public bool IsSelected => visible && Parent != null && Parent.SelectedTab == this;

        internal void OnClick() => Click?.Invoke(this, EventArgs.Empty);
    }

    public class TabControlPanel : Panel
    {
        public TabItem TabItem { get; set; }
    }

    /// <summary>Shows a header button for each visible TabItem and the selected item's panel below.</summary>
    public class TabStrip : Panel
    {
        private readonly FlowLayoutPanel header = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 28 };
        private readonly List<TabItem> tabs = new List<TabItem>();
        private TabItem selected;

        public TabStrip()
        {
            Controls.Add(header);
        }

        public IList<TabItem> Tabs => tabs;

        public void AddTab(TabItem item, TabControlPanel panel)
        {
            item.Parent = this;
            item.AttachedControl = panel;
            panel.TabItem = item;
            panel.Dock = DockStyle.Fill;
            tabs.Add(item);
            Controls.Add(panel);
            panel.BringToFront();
            Relayout();
        }

        public TabItem SelectedTab
        {
            get { return selected; }
            set
            {
                selected = value;
                foreach (TabItem t in tabs)
                    if (t.AttachedControl != null && t != value)
                        t.AttachedControl.Visible = false;
                if (value?.AttachedControl != null)
                    value.AttachedControl.Visible = true;
                Relayout();
            }
        }

        internal void Relayout()
        {
            if (selected == null || !selected.Visible)
            {
                selected = tabs.Find(t => t.Visible);
                if (selected?.AttachedControl != null)
                    selected.AttachedControl.Visible = true;
            }
            header.Controls.Clear();
            foreach (TabItem t in tabs)
            {
                if (!t.Visible)
                    continue;
                TabItem item = t;
                Button b = new Button { Text = t.Text, AutoSize = true, FlatStyle = FlatStyle.Flat, Name = t.Name };
                b.BackColor = t == selected ? SystemColors.Window : SystemColors.Control;
                b.Click += (s, e) => { SelectedTab = item; item.OnClick(); };
                header.Controls.Add(b);
            }
        }
    }
}

namespace DevComponents.DotNetBar.Controls
{
    public class DataGridViewX : DataGridView
    {
    }

    /// <summary>A column whose cells show their 0-100 value as a bar.</summary>
    public class DataGridViewProgressBarXColumn : DataGridViewButtonColumn
    {
        public DataGridViewProgressBarXColumn()
        {
            CellTemplate = new DataGridViewProgressBarXCell();
        }
    }

    public class DataGridViewProgressBarXCell : DataGridViewButtonCell
    {
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            int percent = 0;
            if (value != null)
                int.TryParse(value.ToString(), out percent);
            percent = Math.Max(0, Math.Min(100, percent));
            graphics.FillRectangle(SystemBrushes.Window, cellBounds);
            Rectangle bar = new Rectangle(cellBounds.X + 2, cellBounds.Y + 2, (cellBounds.Width - 4) * percent / 100, cellBounds.Height - 4);
            graphics.FillRectangle(Brushes.LightGreen, bar);
            TextRenderer.DrawText(graphics, percent + "%", cellStyle.Font, cellBounds, SystemColors.ControlText);
            PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
        }
    }
}
