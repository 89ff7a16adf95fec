using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class LoginFrm_New : CCWin.CCSkinMain
    {
        /// <summary>
        /// Every helper takes the target as object and casts it to the type it sets; a target of
        /// any other type throws InvalidCastException, and a null target throws
        /// NullReferenceException. NoInlining keeps each helper as its own call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSkinTextBoxWaterColor(object target, Color value) => ((CCWin.SkinControl.SkinTextBox)target).WaterColor = value;

        /// <summary>
        /// The value is cast with (string), so null is passed through and any non-string object
        /// throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSkinTextBoxWaterText(object target, object value) => ((CCWin.SkinControl.SkinTextBox)target).WaterText = (string)value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSkinTextBoxWordWrap(object target, bool value) => ((CCWin.SkinControl.SkinTextBox)target).WordWrap = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlAllowDrop(object target, bool value) => ((Control)target).AllowDrop = value;

        /// <summary>
        /// PasswordChar is read by TextBox only while Multiline is false; set Multiline through
        /// SetTextBoxBaseMultiline before relying on the mask.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTextBoxPasswordChar(object target, char value) => ((TextBox)target).PasswordChar = value;

        /// <summary>
        /// When UseSystemPasswordChar is true it takes precedence over any PasswordChar set on the
        /// same TextBox.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTextBoxUseSystemPasswordChar(object target, bool value) => ((TextBox)target).UseSystemPasswordChar = value;

        /// <summary>
        /// The target is cast to TextBoxBase, so TextBox and RichTextBox both work here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTextBoxBaseMultiline(object target, bool value) => ((TextBoxBase)target).Multiline = value;

        /// <summary>
        /// TabIndex and TabStop are set on a PictureBox through its own type; a plain Control or
        /// another control type throws here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPictureBoxTabIndex(object target, int value) => ((PictureBox)target).TabIndex = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPictureBoxTabStop(object target, bool value) => ((PictureBox)target).TabStop = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSkinButtonDownBaseColor(object target, Color value) => ((CCWin.SkinControl.SkinButton)target).DownBaseColor = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSkinButtonMouseBaseColor(object target, Color value) => ((CCWin.SkinControl.SkinButton)target).MouseBaseColor = value;

        /// <summary>
        /// The value must implement IButtonControl; a null value casts cleanly and clears the
        /// accept button, so Enter then presses nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormAcceptButton(object target, object value) => ((Form)target).AcceptButton = (IButtonControl)value;

        /// <summary>
        /// AutoScaleDimensions holds the design-time font or DPI size that AutoScaleMode compares
        /// against at run time; set both before the layout is resumed so scaling runs once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetContainerAutoScaleDimensions(object target, SizeF value) => ((ContainerControl)target).AutoScaleDimensions = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetContainerAutoScaleMode(object target, AutoScaleMode value) => ((ContainerControl)target).AutoScaleMode = value;

        /// <summary>
        /// The value is cast to Image; a null value casts cleanly and is assigned as is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSkinMainBack(object target, object value) => ((CCWin.CCSkinMain)target).Back = (Image)value;

        /// <summary>
        /// Returns the object read from the project resources without casting it; callers cast it
        /// to the type they need, such as Image or Icon.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceObject()
        {
            return SolteTro.LR.Properties.Resources.pYMH5wsEEn();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSkinMainBackShade(object target, bool value) => ((CCWin.CCSkinMain)target).BackShade = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSkinMainBackToColor(object target, bool value) => ((CCWin.CCSkinMain)target).BackToColor = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSkinMainCanResize(object target, bool value) => ((CCWin.CCSkinMain)target).CanResize = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSkinMainCaptionHeight(object target, int value) => ((CCWin.CCSkinMain)target).CaptionHeight = value;

        /// <summary>
        /// ClientSize excludes the non-client area, so the outer size of the window depends on the
        /// border and caption of the skin.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormClientSize(object target, Size value) => ((Form)target).ClientSize = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSkinMainCloseBoxSize(object target, Size value) => ((CCWin.CCSkinMain)target).CloseBoxSize = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSkinMainCloseDownBack(object target, object value) => ((CCWin.CCSkinMain)target).CloseDownBack = (Image)value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSkinMainCloseMouseBack(object target, object value) => ((CCWin.CCSkinMain)target).CloseMouseBack = (Image)value;

        /// <summary>
        /// The CCSkin property is spelled CloseNormlBack, and the same spelling is used by
        /// MaxNormlBack, MiniNormlBack, RestoreNormlBack and SysButtonNorml below; the helper names
        /// use Normal but must keep calling these members.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSkinMainCloseNormalBack(object target, object value) => ((CCWin.CCSkinMain)target).CloseNormlBack = (Image)value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSkinMainControlBoxOffset(object target, Point value) => ((CCWin.CCSkinMain)target).ControlBoxOffset = value;

        /// <summary>
        /// Returns the ControlCollection typed as object, so callers cast it back before they add
        /// children.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlControls(object target) => ((Control)target).Controls;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSkinMainDropBack(object target, bool value) => ((CCWin.CCSkinMain)target).DropBack = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSkinMainEffectCaption(object target, CCWin.TitleType value) => ((CCWin.CCSkinMain)target).EffectCaption = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormIcon(object target, object value) => ((Form)target).Icon = (Icon)value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSkinMainMaxDownBack(object target, object value) => ((CCWin.CCSkinMain)target).MaxDownBack = (Image)value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormMaximizeBox(object target, bool value) => ((Form)target).MaximizeBox = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlMaximumSize(object target, Size value) => ((Control)target).MaximumSize = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSkinMainMaxMouseBack(object target, object value) => ((CCWin.CCSkinMain)target).MaxMouseBack = (Image)value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSkinMainMaxNormalBack(object target, object value) => ((CCWin.CCSkinMain)target).MaxNormlBack = (Image)value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSkinMainMaxSize(object target, Size value) => ((CCWin.CCSkinMain)target).MaxSize = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSkinMainMiniDownBack(object target, object value) => ((CCWin.CCSkinMain)target).MiniDownBack = (Image)value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSkinMainMiniMouseBack(object target, object value) => ((CCWin.CCSkinMain)target).MiniMouseBack = (Image)value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSkinMainMiniNormalBack(object target, object value) => ((CCWin.CCSkinMain)target).MiniNormlBack = (Image)value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSkinMainMiniSize(object target, Size value) => ((CCWin.CCSkinMain)target).MiniSize = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSkinMainMobileApi(object target, bool value) => ((CCWin.CCSkinMain)target).MobileApi = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlName2(object target, object value) => ((Control)target).Name = (string)value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSkinMainRadius(object target, int value) => ((CCWin.CCSkinMain)target).Radius = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSkinMainRestoreDownBack(object target, object value) => ((CCWin.CCSkinMain)target).RestoreDownBack = (Image)value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSkinMainRestoreMouseBack(object target, object value) => ((CCWin.CCSkinMain)target).RestoreMouseBack = (Image)value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSkinMainRestoreNormalBack(object target, object value) => ((CCWin.CCSkinMain)target).RestoreNormlBack = (Image)value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSkinMainShadowPalace(object target, object value) => ((CCWin.CCSkinMain)target).ShadowPalace = (Image)value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSkinMainShadowWidth(object target, int value) => ((CCWin.CCSkinMain)target).ShadowWidth = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSkinMainShowBorder(object target, bool value) => ((CCWin.CCSkinMain)target).ShowBorder = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSkinMainShowDrawIcon(object target, bool value) => ((CCWin.CCSkinMain)target).ShowDrawIcon = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormStartPosition(object target, FormStartPosition value) => ((Form)target).StartPosition = value;

        /// <summary>
        /// Bounds, Location and Size on a CmSysButton overlap; whichever of them is set last
        /// decides the final position and size.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSysButtonBounds(object target, Rectangle value) => ((CCWin.CmSysButton)target).Bounds = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSysButtonBoxState(object target, CCWin.ControlBoxState value) => ((CCWin.CmSysButton)target).BoxState = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSysButtonLocation(object target, Point value) => ((CCWin.CmSysButton)target).Location = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSysButtonName(object target, object value) => ((CCWin.CmSysButton)target).Name = (string)value;

        /// <summary>
        /// The value is cast to CCSkinMain, so only a skinned main form can own a system button.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSysButtonOwnerForm(object target, object value) => ((CCWin.CmSysButton)target).OwnerForm = (CCWin.CCSkinMain)value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSysButtonSize(object target, Size value) => ((CCWin.CmSysButton)target).Size = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSysButtonDownImage(object target, object value) => ((CCWin.CmSysButton)target).SysButtonDown = (Image)value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSysButtonMouseImage(object target, object value) => ((CCWin.CmSysButton)target).SysButtonMouse = (Image)value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSysButtonNormalImage(object target, object value) => ((CCWin.CmSysButton)target).SysButtonNorml = (Image)value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSysButtonToolTip(object target, object value) => ((CCWin.CmSysButton)target).ToolTip = (string)value;

        /// <summary>
        /// Returns the collection typed as object; it is meant to be passed straight to
        /// AddSysButtonRange, which casts it to CustomSysButtonCollection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSkinMainSysButtonItems(object target) => ((CCWin.CCSkinMain)target).SysButtonItems;

        /// <summary>
        /// The value must be a CmSysButton array; an array of any other element type throws
        /// InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddSysButtonRange(object target, object value) => ((CCWin.CustomSysButtonCollection)target).AddRange((CCWin.CmSysButton[])value);

        /// <summary>
        /// Handlers are added with += and never removed here, so calling this twice with the same
        /// delegate makes the handler run twice for each click.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddSysBottomClickHandler(object target, object value) => ((CCWin.CCSkinMain)target).SysBottomClick += (CCWin.CCSkinMain.SysBottomEventHandler)value;

        /// <summary>
        /// HelpButtonClicked passes a CancelEventArgs; setting Cancel to true in the handler stops
        /// the default help behaviour.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddFormHelpButtonClickedHandler(object target, object value) => ((Form)target).HelpButtonClicked += (CancelEventHandler)value;

        /// <summary>
        /// Load fires once, just before the form is first shown, so this handler must be attached
        /// before the form is shown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddFormLoadHandler(object target, object value) => ((Form)target).Load += (EventHandler)value;

        /// <summary>
        /// VisibleChanged fires on each show and each hide, so the handler runs more than once over
        /// the life of the window.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddControlVisibleChangedHandler(object target, object value) => ((Control)target).VisibleChanged += (EventHandler)value;

        /// <summary>
        /// Passing true performs any layout that was held back while layout was suspended; passing
        /// false only lifts the suspension.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayout(object target, bool value) => ((Control)target).ResumeLayout(value);

        /// <summary>
        /// Forces a layout pass right away, normally after a child has been resumed with false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PerformControlLayout(object target) => ((Control)target).PerformLayout();

        /// <summary>
        /// Ends the batch started by BeginInit on an ISupportInitialize component; a target that
        /// does not implement the interface throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EndSupportInit(object target) => ((ISupportInitialize)target).EndInit();

        /// <summary>
        /// This is the same ResumeLayout call as ResumeControlLayout and has a second name only so
        /// a separate call site can use it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayoutDeferred(object target, bool value) => ((Control)target).ResumeLayout(value);
    }
}
