// STAND-IN for the outside skin-control library CCWin (not served by any registry), written from its callers:
// each control derives from its Windows Forms twin and keeps the skin properties the callers set; the skin itself
// (images, shadows, rounded corners) is not drawn.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CCWin
{
    public enum ControlBoxState { Normal, Hover, Pressed, PressedLeave }
    public enum TitleType { None, EffectTitle, Title }

    /// <summary>A skinned form: a plain Form holding its skin settings and system buttons.</summary>
    public class CCSkinMain : Form
    {
        public delegate void SysBottomEventHandler(object sender, EventArgs e);
        public event SysBottomEventHandler SysBottomClick;

        public Image Back { get; set; }
        public Image CloseDownBack { get; set; }
        public Image CloseMouseBack { get; set; }
        public Image CloseNormlBack { get; set; }
        public Image MaxDownBack { get; set; }
        public Image MaxMouseBack { get; set; }
        public Image MaxNormlBack { get; set; }
        public Image MiniDownBack { get; set; }
        public Image MiniMouseBack { get; set; }
        public Image MiniNormlBack { get; set; }
        public Image RestoreDownBack { get; set; }
        public Image RestoreMouseBack { get; set; }
        public Image RestoreNormlBack { get; set; }
        public Image ShadowPalace { get; set; }
        public bool BackShade { get; set; }
        public bool BackToColor { get; set; }
        public bool CanResize { get; set; }
        public bool DropBack { get; set; }
        public bool MobileApi { get; set; }
        public bool ShowBorder { get; set; }
        public bool ShowDrawIcon { get; set; }
        public int CaptionHeight { get; set; }
        public int Radius { get; set; }
        public int ShadowWidth { get; set; }
        public Size CloseBoxSize { get; set; }
        public Size MaxSize { get; set; }
        public Size MiniSize { get; set; }
        public Point ControlBoxOffset { get; set; }
        public TitleType EffectCaption { get; set; }
        public CustomSysButtonCollection SysButtonItems { get; } = new CustomSysButtonCollection();

        protected void OnSysBottomClick(object sender) => SysBottomClick?.Invoke(sender, EventArgs.Empty);
    }

    public class CmSysButton
    {
        public Rectangle Bounds { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public string Name { get; set; }
        public string ToolTip { get; set; }
        public ControlBoxState BoxState { get; set; }
        public CCSkinMain OwnerForm { get; set; }
        public Image SysButtonDown { get; set; }
        public Image SysButtonMouse { get; set; }
        public Image SysButtonNorml { get; set; }
    }

    public class CustomSysButtonCollection : List<CmSysButton>
    {
        public void AddRange(CmSysButton[] items) => base.AddRange(items);
    }
}

namespace CCWin.SkinClass
{
    public enum ControlState { Normal, Hover, Pressed, Focused }
}

namespace CCWin.SkinControl
{
    using CCWin.SkinClass;

    public enum DrawStyle { None, Img, Draw }

    public class SkinButton : Button
    {
        public Color BaseColor { get; set; }
        public Color DownBaseColor { get; set; }
        public Color MouseBaseColor { get; set; }
        public ControlState ControlState { get; set; }
        public Image DownBack { get; set; }
        public DrawStyle DrawType { get; set; }
    }

    /// <summary>A text box with a watermark text shown while it is empty.</summary>
    public class SkinTextBox : TextBox
    {
        public Color WaterColor { get; set; } = SystemColors.GrayText;
        public string WaterText { get; set; }
    }
}
