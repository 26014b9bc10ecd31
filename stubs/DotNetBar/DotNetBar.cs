// Stand-in for the DotNetBar control library, which cannot be had here. Each type is built on the
// standard WinForms control that does the same job, with only the members the client uses;
// styling settings are plain properties that keep their value and change nothing on screen.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eDotNetBarStyle { Office2007, StyleManagerControlled, Metro }
    public enum eCornerType { Square, Rounded, Diagonal }
    public enum eButtonColor { OrangeWithBackground, BlueOrb, BlueWithBackground, Flat }
    public enum eButtonStyle { Default, ImageAndText, TextOnlyAlways }
    public enum eColorSchemePart { None, PanelBackground, PanelBackground2, BarBackground, BarBackground2, PanelBorder, PanelText }
    public enum eStyleBorderType { None, Solid }
    public enum eShortcut { None, AltDown }
    public enum eMenuVisibility { VisibleAlways, VisibleIfRecentlyUsed }
    public enum eBorderType { None, SingleLine }

    /// <summary>The Win32 AW_* flags of AnimateWindow.</summary>
    [Flags]
    public enum eAnimateWindowFlags
    {
        AW_HOR_POSITIVE = 0x1, AW_HOR_NEGATIVE = 0x2, AW_VER_POSITIVE = 0x4, AW_VER_NEGATIVE = 0x8,
        AW_CENTER = 0x10, AW_HIDE = 0x10000, AW_ACTIVATE = 0x20000, AW_SLIDE = 0x40000, AW_BLEND = 0x80000,
    }

    /// <summary>Style settings of a control; they keep their value only.</summary>
    public class ElementStyle : Component
    {
        public string Class { get; set; }
        public string Name { get; set; }
        public eCornerType CornerType { get; set; }
        public Color TextColor { get; set; }
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public eColorSchemePart BackColorSchemePart { get; set; }
        public eColorSchemePart BackColor2SchemePart { get; set; }
        public eColorSchemePart BorderColorSchemePart { get; set; }
        public eStyleBorderType BorderBottom { get; set; }
        public eStyleBorderType BorderLeft { get; set; }
        public eStyleBorderType BorderRight { get; set; }
        public eStyleBorderType BorderTop { get; set; }
        public int BorderBottomWidth { get; set; }
        public int BorderLeftWidth { get; set; }
        public int BorderRightWidth { get; set; }
        public int BorderTopWidth { get; set; }
        public int BackColorGradientAngle { get; set; }
        public eColorSchemePart BorderTopColorSchemePart { get; set; }
    }

    /// <summary>A colour setting of ItemStyle.</summary>
    public class ColorEx
    {
        public Color Color { get; set; }
    }

    /// <summary>Style settings of PanelEx; they keep their value only.</summary>
    public class ItemStyle
    {
        public StringAlignment Alignment { get; set; }
        public eBorderType Border { get; set; }
        public ColorEx BorderColor { get; } = new ColorEx();
        public ColorEx ForeColor { get; } = new ColorEx();
        public int GradientAngle { get; set; }
    }

    public class ButtonX : Button
    {
        private string _text = "";

        /// <summary>
        /// The button draws its text itself, unclipped: Mono's button leaves out a line whose
        /// fallback-font height is more than the button's text area, as with CJK text at 9 pt.
        /// </summary>
        public override string Text
        {
            get { return _text; }
            set { _text = value ?? ""; base.Text = ""; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, _text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoClipping | TextFormatFlags.SingleLine);
        }

        public eButtonColor ColorTable { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public eShortcut Shortcuts { get; set; }
        /// <summary>
        /// Only stored: this stub shows no tooltip for the button, unlike DotNetBar's ButtonX,
        /// which shows Tooltip on hover.
        /// </summary>
        public string Tooltip { get; set; }
        public bool FocusCuesEnabled { get; set; }
        public Color TextColor { get { return ForeColor; } set { ForeColor = value; } }
        /// <summary>The size the image is drawn at.</summary>
        public Size ImageFixedSize
        {
            get { return _imageFixedSize; }
            set { _imageFixedSize = value; if (Image != null && !value.IsEmpty) Image = new Bitmap(Image, value); }
        }
        private Size _imageFixedSize;
    }

    public class LabelX : Label
    {
        private ElementStyle _backgroundStyle = new ElementStyle();
        public ElementStyle BackgroundStyle { get { return _backgroundStyle; } }
        public bool WordWrap { get; set; }
        public StringAlignment TextLineAlignment { get; set; }
        public Color SingleLineColor { get; set; }
        public int PaddingTop { get { return Padding.Top; } set { Padding = new Padding(Padding.Left, value, Padding.Right, Padding.Bottom); } }
        public int PaddingBottom { get { return Padding.Bottom; } set { Padding = new Padding(Padding.Left, Padding.Top, Padding.Right, value); } }
        public int PaddingLeft { get { return Padding.Left; } set { Padding = new Padding(value, Padding.Top, Padding.Right, Padding.Bottom); } }
        public int PaddingRight { get { return Padding.Right; } set { Padding = new Padding(Padding.Left, Padding.Top, value, Padding.Bottom); } }
    }

    public class PanelEx : Panel
    {
        public ItemStyle Style { get; } = new ItemStyle();
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public Color CanvasColor { get; set; }
        public Color DisabledBackColor { get; set; }
    }

    /// <summary>A toolbar item: a menu item that shows its SubItems as a drop-down.</summary>
    public class BaseItem : ToolStripMenuItem
    {
        public ToolStripItemCollection SubItems { get { return DropDownItems; } }
        public string Tooltip { get { return ToolTipText; } set { ToolTipText = value; } }
        public string GlobalItemName { get; set; }
        public bool Stretch { get; set; }
        public bool RecentlyUsed { get; set; }
        public eMenuVisibility MenuVisibility { get; set; }
        /// <summary>The item at a point of the item (this item or none).</summary>
        public BaseItem ItemAtLocation(int x, int y) { return Bounds.Contains(Bounds.X + x, Bounds.Y + y) ? this : null; }
        public Cursor Cursor { get; set; }
    }

    public class ButtonItem : BaseItem
    {
        public eButtonStyle ButtonStyle { get; set; }
        public bool AutoExpandOnClick { get; set; }
        /// <summary>The size the image is drawn at.</summary>
        public Size ImageFixedSize
        {
            get { return _imageFixedSize; }
            set { _imageFixedSize = value; if (!value.IsEmpty) { ImageScaling = ToolStripItemImageScaling.None; if (Image != null) Image = new Bitmap(Image, value); } }
        }
        private Size _imageFixedSize;
    }

    public delegate void CheckBoxChangeEventHandler(object sender, CheckBoxChangeEventArgs e);

    public class CheckBoxChangeEventArgs : EventArgs
    {
    }

    public class CheckBoxItem : BaseItem
    {
        public CheckBoxItem() { CheckOnClick = true; }
        public new event CheckBoxChangeEventHandler CheckedChanged;
        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            if (CheckedChanged != null) CheckedChanged(this, new CheckBoxChangeEventArgs());
        }
    }

    /// <summary>A toolbar progress bar: draws its Value (0..Maximum) and Text.</summary>
    public class ProgressBarItem : BaseItem
    {
        private int _value;
        public int Maximum { get; set; } = 100;
        public int Minimum { get; set; }
        public int Value { get { return _value; } set { _value = value; Invalidate(); } }
        /// <summary>
        /// Only stored: OnPaint draws Text whatever this is set to, unlike DotNetBar, where the
        /// text shows only when TextVisible is true.
        /// </summary>
        public bool TextVisible { get; set; }
        public float ChunkGradientAngle { get; set; }
        public ElementStyle BackStyle { get; } = new ElementStyle();
        protected override void OnPaint(PaintEventArgs e)
        {
            var r = new Rectangle(1, 2, Width - 3, Height - 5);
            int span = Math.Max(1, Maximum - Minimum);
            e.Graphics.DrawRectangle(SystemPens.ControlDark, r);
            e.Graphics.FillRectangle(SystemBrushes.Highlight, r.X + 1, r.Y + 1, (r.Width - 1) * Math.Max(0, Math.Min(span, _value - Minimum)) / span, r.Height - 1);
            TextRenderer.DrawText(e.Graphics, Text, Font, r, ForeColor);
        }
    }
}

namespace DevComponents.DotNetBar.Metro
{
    /// <summary>A toolbar that holds BaseItems.</summary>
    public class MetroToolbar : ToolStrip
    {
        private ElementStyle _backgroundStyle = new ElementStyle();
        public ElementStyle BackgroundStyle { get { return _backgroundStyle; } }
        public bool ContainerControlProcessDialogKey { get; set; }
        public bool DragDropSupport { get; set; }
        public int ItemSpacing { get; set; }

        /// <summary>The toolbar is as high as its items need, whatever height the designer gives.</summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            base.SetBoundsCore(x, y, width, Math.Max(height, PreferredSize.Height), specified);
        }
    }
}

namespace DevComponents.Editors
{
    public enum eDateTimePickerFormat { Long = 1, Short = 2, Time = 4, Custom = 8 }

    /// <summary>An item of ComboBoxEx: shows its Text.</summary>
    public class ComboItem : Component
    {
        public string Text { get; set; }
        public object Tag { get; set; }
        public override string ToString() { return Text; }
    }
}

namespace DevComponents.Editors.DateTimeAdv
{
    public class DateTimeInput : DateTimePicker, ISupportInitialize
    {
        public DateTimeInput() { base.Format = DateTimePickerFormat.Custom; }
        public new DevComponents.Editors.eDateTimePickerFormat Format
        {
            get { return (DevComponents.Editors.eDateTimePickerFormat)base.Format; }
            set { base.Format = (DateTimePickerFormat)value; }
        }
        public void BeginInit() { }
        public void EndInit() { }
        public DevComponents.DotNetBar.ElementStyle BackgroundStyle { get; } = new DevComponents.DotNetBar.ElementStyle();
        public DropDownButtonSettings ButtonDropDown { get; } = new DropDownButtonSettings();
        /// <summary>
        /// Only stored in this stub: setting it opens or closes no calendar, unlike DotNetBar,
        /// where it opens or closes the pop-up calendar.
        /// </summary>
        public bool IsPopupCalendarOpen { get; set; }
        public DevComponents.DotNetBar.eDotNetBarStyle Style { get; set; }
        public CalendarSettings MonthCalendar { get; } = new CalendarSettings();
    }

    /// <summary>Settings of the drop-down button; they keep their value only.</summary>
    public class DropDownButtonSettings
    {
        public DevComponents.DotNetBar.eShortcut Shortcut { get; set; }
        public bool Visible { get; set; }
    }

    /// <summary>Settings of the pop-up calendar; they keep their value only.</summary>
    public class CalendarSettings
    {
        public DateTime[] AnnuallyMarkedDates { get; set; }
        public DateTime[] MarkedDates { get; set; }
        public DateTime[] MonthlyMarkedDates { get; set; }
        public DayOfWeek[] WeeklyMarkedDays { get; set; }
        public DevComponents.DotNetBar.ElementStyle BackgroundStyle { get; } = new DevComponents.DotNetBar.ElementStyle();
        public DevComponents.DotNetBar.ElementStyle CommandsBackgroundStyle { get; } = new DevComponents.DotNetBar.ElementStyle();
        public DevComponents.DotNetBar.ElementStyle NavigationBackgroundStyle { get; } = new DevComponents.DotNetBar.ElementStyle();
        public Size CalendarDimensions { get; set; }
        public bool ClearButtonVisible { get; set; }
        public bool TodayButtonVisible { get; set; }
        public DateTime DisplayMonth { get; set; }
    }
}

namespace DevComponents.DotNetBar.Controls
{
    /// <summary>Combo box; it is owner drawn in the designer, so it draws its items itself.</summary>
    public class ComboBoxEx : ComboBox
    {
        public eDotNetBarStyle Style { get; set; }
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, e.Bounds, e.ForeColor, TextFormatFlags.VerticalCenter);
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }

    public class Slider : TrackBar
    {
        public eDotNetBarStyle Style { get; set; }
        /// <summary>
        /// Only stored: the TrackBar shows no label, unlike DotNetBar's Slider, which shows its
        /// text label when this is true.
        /// </summary>
        public bool LabelVisible { get; set; }
        public bool FocusCuesEnabled { get; set; }
        public DevComponents.DotNetBar.ElementStyle BackgroundStyle { get; } = new DevComponents.DotNetBar.ElementStyle();
    }

    public class ListViewEx : ListView
    {
        public ElementStyle Border { get; } = new ElementStyle();
        public Color DisabledBackColor { get; set; }
    }

    public class ProgressBarX : ProgressBar
    {
    }

    public class DataGridViewX : DataGridView
    {
    }
}
