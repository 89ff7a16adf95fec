/*
 * Shows a borderless 400x550 tip window drawn from a background image, kept as one shared form
 * that Instance creates on first read. Callers place and show it with Fadein, hide it with
 * Fadeout, and it also hides when the mouse enters it. A close request is cancelled and turned
 * into hiding, so the shared form stays usable. While the timer runs, each tick steps Opacity by
 * 0.1 toward the target set by _state.
 */
using SolteTro.LR.Common;
using SolteTro.LR.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
  public partial class frmWXVerifyTip : Form
  {
    private const string FadeInState = "FadeIn";
    private const string FadeOutState = "FadeOut";

    private IContainer components = null;
    private Timer timer;
    /// <summary>
    /// Holds FadeInState, FadeOutState or empty; the timer tick acts only on the first two.
    /// </summary>
    private string _state = "";
    private static frmWXVerifyTip _instance = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new Container();
      this.timer = new Timer(this.components);
      this.SuspendLayout();
      this.timer.Tick += new EventHandler(this.timer_Tick);
      this.AutoScaleMode = AutoScaleMode.None;
      this.BackgroundImage = (Image) Resources.VeI1gHgu3Y;
      this.ClientSize = new Size(400, 550);
      this.FormBorderStyle = FormBorderStyle.None;
      this.Name = "frmWXVerifyTip";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.Text = "frmWXVerifyTip";
      this.TransparencyKey = Color.FromArgb(198, 198, 198);
      this.UseWaitCursor = true;
      this.Load += new EventHandler(this.frmWXVerifyTip_Load);
      this.MouseEnter += new EventHandler(this.frmWXVerifyTip_MouseEnter);
      this.FormClosing += new FormClosingEventHandler(this.frmWXVerifyTip_FormClosing);
      this.ResumeLayout(false);
    }

    public static frmWXVerifyTip Instance
    {
      get
      {
        if (frmWXVerifyTip._instance == null)
          frmWXVerifyTip._instance = new frmWXVerifyTip();
        return frmWXVerifyTip._instance;
      }
    }

    public void Fadein(Point p)
    {
      // Instance can still return a disposed form, so the call then does nothing.
      if (this.IsDisposed)
        return;
      this.Show();
      this.Location = p;
      if (this._state == FadeInState)
        return;
      this._state = FadeInState;
    }

    public void Fadeout()
    {
      if (this.IsDisposed)
        return;
      this.Hide();
    }

    public frmWXVerifyTip()
    {
      this.InitializeComponent();
      this.Font = AppFonts.DefaultFont;
      this.Hide();
    }

    private void frmWXVerifyTip_Load(object sender, EventArgs e)
    {
    }

    private void frmWXVerifyTip_FormClosing(object sender, FormClosingEventArgs e)
    {
      this._state = string.Empty;
      if (this.Visible)
        this.Visible = false;
      // Cancelling keeps the form alive for later reads of Instance.
      e.Cancel = true;
    }

    private void timer_Tick(object sender, EventArgs e)
    {
      if (this._state == FadeInState)
      {
        if (this.Opacity < 1.0)
        {
          this.Opacity += 0.1;
          return;
        }
        // Opacity has reached 1, so it is pinned there, the timer stops and the state clears.
        this.Opacity = 1.0;
        this.timer.Stop();
        this._state = string.Empty;
      }
      else
      {
        // An empty or unknown state leaves the tick with nothing to do.
        if (!(this._state == FadeOutState))
          return;
        if (this.Opacity > 0.0)
        {
          this.Opacity -= 0.1;
          return;
        }
        this.Opacity = 0.0;
        this.timer.Stop();
        this._state = string.Empty;
      }
    }

    private void frmWXVerifyTip_MouseEnter(object sender, EventArgs e) => this.Hide();
  }
}
