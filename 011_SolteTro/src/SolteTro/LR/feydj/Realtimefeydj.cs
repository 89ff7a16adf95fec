/*
 * A Windows Forms user control, declared as a partial class, that holds the fields for its child
 * controls, a data table, text buffers, callback delegates and public date and type values, along
 * with a Dispose override that releases the component container before the base control cleans up.
 */
using System;
using System.Data;
using Microsoft.VisualBasic.CompilerServices;
using System.Runtime.CompilerServices;

namespace SolteTro.LR.feydj
{
  public partial class Realtimefeydj : System.Windows.Forms.UserControl
  {
    /// <summary>
    /// Stays null until designer code adds components to it, which is why Dispose checks it first.
    /// </summary>
    private System.ComponentModel.IContainer components  =  null;
    private System.Windows.Forms.Panel panel3;
    private System.Windows.Forms.Button buttonFYQK;
    private System.Windows.Forms.Button buttonFYWC;
    private System.Windows.Forms.Button buttonFYZT;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.Label label18;
    private System.Windows.Forms.Label label21;
    private System.Windows.Forms.Label label25;
    private System.Windows.Forms.Label label27;
    private System.Windows.Forms.Label label19;
    private System.Windows.Forms.Label label17;
    private System.Windows.Forms.Label label13;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.Button buttonSBYZ;
    private System.Windows.Forms.Button button22;
    private System.Windows.Forms.Button button1;
    /// <summary>
    /// Because these are protected internal, subclasses and any code in the same assembly can reach
    /// the date pickers directly.
    /// </summary>
    protected internal System.Windows.Forms.DateTimePicker dateTimePicker3;
    protected internal System.Windows.Forms.DateTimePicker dateTimePicker2;
    protected System.Windows.Forms.ComboBox comboBox1;
    protected System.Windows.Forms.ComboBox comboBox2;
    protected System.Windows.Forms.RadioButton rbcid;
    protected System.Windows.Forms.RadioButton rbIP;
    protected MyWebBrowser webBrowser1;
    protected System.Windows.Forms.GroupBox groupBox3;
    protected System.Windows.Forms.GroupBox groupBox2;
    protected System.Windows.Forms.GroupBox groupBox1;
    protected System.Windows.Forms.TextBox textBox1;
    protected System.Windows.Forms.TextBox txbCIDOrIP;
    protected System.Windows.Forms.Button btnSetRules;
    private DataTable tableData;
    private string firstText;
    private string secondText;
    /// <summary>
    /// Public and writable, so outside code can append to it or replace it.
    /// </summary>
    public System.Text.StringBuilder sbDocumentText;
    private OnGongJjHandler gongJjHandler;
    private OnViewTelHandler viewTelHandler;
    private OnEditGongjiHandler editGongjiHandler;
    private OnQuxiaoHandler quxiaoHandler;
    /// <summary>
    /// These three are public fields that any caller can set, with no checks made here.
    /// </summary>
    public int feytype;
    public System.DateTime feybegin;
    public System.DateTime feyend;
    private OnSetRulesHandler setRulesHandler;

    /// <summary>
    /// Stops the JIT compiler from inlining this method.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void Dispose(bool disposing)
    {
      // The container is released only when disposing is true, meaning the call came from
      // Dispose() and not from a finalizer.
      if (disposing && this.components != null)
        this.components.Dispose();
      // Runs in every case so the base control still frees its own resources.
      base.Dispose(disposing);
    }
  }
}
