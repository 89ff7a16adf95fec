/*
 * Shows a borderless, taskbar-hidden tip window at a given screen point and hides it again,
 * through one lazily created shared instance. Closing the form is cancelled, so the same instance
 * is reused instead of disposed. A timer tick steps the opacity up or down by 0.1, depending on
 * which marker string the state field holds. At the limit it stops the timer and clears the field.
 */
using SolteTro.LR.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
  public class frmIdentifyCodeTip : Form
  {
    private string IdentifyCode = "";
    private static frmIdentifyCodeTip _This;
    private IContainer components;
    private Timer T;

    public static frmIdentifyCodeTip Instance
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        // The form is created on first access, and later calls return that same form. This
        // includes a disposed one, which Fadein and Fadeout then ignore.
        if (frmIdentifyCodeTip._This == null)
          frmIdentifyCodeTip._This = new frmIdentifyCodeTip();
        return frmIdentifyCodeTip._This;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Fadein(Point p)
    {
      if (this.IsDisposed)
        return;
      this.Show();
      this.Location = p;
      if (this.IdentifyCode == "121345")
        return;
      this.IdentifyCode = "121345";
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Fadeout()
    {
      if (this.IsDisposed)
        return;
      this.Hide();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public frmIdentifyCodeTip()
    {
      this.InitializeComponent();
      this.Font = FontHelper.GetDefaultFont();
      // The form starts hidden; only Fadein makes it visible.
      this.Hide();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void frmIdentifyCodeTip_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Clearing the marker makes any later tick do nothing, so a fade in progress halts.
      this.IdentifyCode = string.Empty;
      if (this.Visible)
        this.Visible = false;
      // Cancelling turns a user close into a hide, so Instance keeps returning a live form.
      e.Cancel = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void T_Tick(object sender, EventArgs e)
    {
      if (this.IdentifyCode == "121345")
      {
        if (this.Opacity < 1.0)
        {
          // Rising from 0.0, the opacity reaches 1.0 after about ten ticks; the next tick clamps
          // it and stops the timer.
          this.Opacity += 0.1;
        }
        else
        {
          this.Opacity = 1.0;
          this.T.Stop();
          this.IdentifyCode = string.Empty;
        }
      }
      else
      {
        // Any other marker, such as the empty string left after a finished fade, leaves the
        // opacity unchanged.
        if (this.IdentifyCode != "121340")
          return;
        if (this.Opacity > 0.0)
        {
          this.Opacity -= 0.1;
        }
        else
        {
          this.Opacity = 0.0;
          this.T.Stop();
          this.IdentifyCode = string.Empty;
        }
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void frmIdentifyCodeTip_MouseEnter(object sender, EventArgs e)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void InitializeComponent()
    {
      this.components = (IContainer) new Container();
      this.T = new Timer(this.components);
      this.SuspendLayout();
      this.T.Tick += new EventHandler(this.T_Tick);
      this.AutoScaleMode = AutoScaleMode.None;
      this.BackgroundImage = (Image) Properties.Resources.IdentifyCodeTip;
      this.ClientSize = new Size(290, 460);
      this.DoubleBuffered = true;
      this.FormBorderStyle = FormBorderStyle.None;
      this.Name = nameof (frmIdentifyCodeTip);
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.Text = nameof (frmIdentifyCodeTip);
      this.TransparencyKey = SystemColors.Control;
      this.MouseEnter += new EventHandler(this.frmIdentifyCodeTip_MouseEnter);
      this.FormClosing += new FormClosingEventHandler(this.frmIdentifyCodeTip_FormClosing);
      this.ResumeLayout(false);
    }
  }
}
