/*
 * Handles clicks inside the page shown by the form's browser control, and supplies static one-line
 * forwarders over WinForms, data-binding, browser and worker members. The click handler gets the
 * page's document and an anchor element from it, and then takes one of two branches. One branch
 * splits an attribute value on underscores and checks a permission flag. The other reads a page
 * element's value and opens an frmIPAdd dialog with that value filled in. Every forwarder makes
 * exactly one call on its first argument, so a null first argument throws NullReferenceException.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Web;
using SolteTro.LR.Dialog;
using System.Threading;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using mshtml;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using Microsoft.VisualBasic;

namespace SolteTro.LR.feydj
{
	public partial class Frm_MaliciousVisitors : Form
	{
		/// <summary>
		/// Runs on every click in the hosted page. The locals are declared before the try block,
		/// and every step runs inside it, so any failure goes to the exception helper at the end
		/// and does not escape the event. The handler returns early when the document check fails.
		/// When no anchor is found, it finishes args with false and returns. Otherwise it takes the
		/// link branch or the element branch, and then finishes args with false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void WebDocument_Click(object sender, HtmlElementEventArgs args)
		{
			IHTMLDocument2 iHTMLDocument;
			IHTMLAnchorElement anchor;
			HtmlElement htmlElement;
			string input;
			frmIPAdd frmIPAdd;
			string ipText;
			string[] array;
			SetOperatorFrm.operatorkind power;
			try
			{
				// Stops before touching args when the value read from the browser control compares
				// equal to null, so the click gets no further handling.
				if (f30AHwh25GLDNAGosUJ5(VE59tphoybRmReX1U4cj(U7RCILhoVryPBDNl4aSA(this.RRGAm43dAM)), null))
				{
					return;
				}
				// The document object is cast with as, so a document of another COM type becomes
				// null here instead of throwing.
				iHTMLDocument = vs0ggth211lWb5c6uci9(U7RCILhoVryPBDNl4aSA(this.RRGAm43dAM)) as IHTMLDocument2;
				// The element taken from the document is also cast with as, so any element that is
				// not an anchor comes out as null.
				anchor = z50llPh2mEVtlymia5FU(iHTMLDocument) as IHTMLAnchorElement;
				if (anchor == null)
				{
					// The non-anchor path finishes args with false on its own, because the shared
					// call near the end of the try block is never reached after this return.
					lOgk7mhZJhQyJUM86Z5T(args, false);
					return;
				}
				// The anchor-derived value is handed to the second helper only when the test
				// against the string-table entry passes; both branches below still run after it
				// either way.
				if (ehrJophgeLi94O1LAbim(usxvG6h2W4RKyILRRSDF(anchor), GetString(69066)))
				{
					aEL2Pwh2UrvnWxNRsPKk(usxvG6h2W4RKyILRRSDF(anchor));
				}
				// fromLink is true when any one of three tests holds: the anchor's value is null,
				// the three-argument comparison with a string-table entry returns nonzero, or the
				// last test is false. The tests are joined with short-circuit OR, so the
				// comparison never runs on a null value.
				bool fromLink = Psexy1h2znyoRA3xntcC(anchor) == null
					|| pK5LcmhZw5G9E3kYDmC6(Psexy1h2znyoRA3xntcC(anchor), GetString(119252), true) != 0
					|| !SxUK6iho5AWkO7sjKbur(Qfdb1whoQJr3awAB1AA4(sfX7wvhoRlM78L8BFnfB()), GetString(63752));
				if (fromLink)
				{
					// Inside this branch the anchor's value can still be null, because fromLink is
					// also true when it is null. The null test therefore has to come before the
					// attribute lookup.
					if (Psexy1h2znyoRA3xntcC(anchor) != null && sNtJuehkwHrVJHJe1DEy(Psexy1h2znyoRA3xntcC(anchor), GetString(119290)))
					{
						// The lookup is passed an empty string as its third argument, and the
						// result is cast straight to string, so a non-string result throws
						// InvalidCastException and lands in the catch block.
						ipText = (string)wOwjm3hoK1T24tsAnkK7(Psexy1h2znyoRA3xntcC(anchor), GetString(119290), "");
						if (!rVelnIhgYkfC5uQdnF74(ipText))
						{
							// Empty pieces are dropped, so "a_b" gives two parts and passes the
							// next test. "a__" gives one part and "_" gives none, and both stop
							// there.
							array = (string[])KnG2o4hZL0ieGuwZxbd8(ipText, new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
							if (array.Length > 1)
							{
								// quanxianint is cast to the operatorkind flags enum, so each bit
								// stands for one flag and several flags can be set at once.
								power = (SetOperatorFrm.operatorkind)((PublicData)cG0xBsho4CVaJe7RD2tR()).quanxianint;
								// The helper is called only when the first test returns false and
								// the k54 bit is clear. For example, a value whose only set bits
								// lie outside k54 gives 0 from the AND, so the condition holds.
								if (!pAObadhZbLaXxaSJ5Fau(cG0xBsho4CVaJe7RD2tR()) && (power & SetOperatorFrm.operatorkind.k54) == 0)
								{
									OLCT2JhkkrT2lbLy2gOD(YqLTophZTacyWWoOaEZU());
								}
							}
						}
					}
				}
				else
				{
					// The element branch runs when all three fromLink tests fail, that is when the
					// value is present, compares equal to the entry, and the last test passes.
					htmlElement = (HtmlElement)qokDk4hZsPyyvp4gsp7d(U7RCILhoVryPBDNl4aSA(this.RRGAm43dAM), GetString(119274));
					// A missing element is not an error: the branch then does nothing, and control
					// goes straight to the shared finish with false.
					if (uQjMomhoAYuOBZDWnxxQ(htmlElement, null))
					{
						input = "";
						input = (string)DwMbknhZhX1X12eiMWAf(htmlElement);
						// The dialog opens only for a non-empty value, as judged by the same
						// emptiness test used for the attribute text above.
						if (!rVelnIhgYkfC5uQdnF74(input))
						{
							frmIPAdd = new frmIPAdd();
							// The read value goes into textBox1 and textBox2 is set to an empty
							// string, both before the dialog is passed on at the next call.
							xm4suGh2Blsuku4NOZ3U(frmIPAdd.textBox1, input);
							xm4suGh2Blsuku4NOZ3U(frmIPAdd.textBox2, "");
							jAMbjnh2eoSc7tILDYv4(frmIPAdd);
						}
					}
				}
				// Both branches end here, so a handled anchor click finishes args with false just
				// as the non-anchor path does.
				lOgk7mhZJhQyJUM86Z5T(args, false);
			}
			catch (Exception ex)
			{
				// The exception is turned into a value by one helper and passed to another, and
				// the handler returns without rethrowing.
				OLCT2JhkkrT2lbLy2gOD(iCPMrOhkobRUoVxRuINN(ex));
			}
		}
		/// <summary>
		/// NoInlining on each wrapper keeps it as its own call frame, so every property set or
		/// event hookup goes through a real method call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeObject(IDisposable A_0)
		{
			A_0.Dispose();
		}
		/// <summary>
		/// Being a static member of the form class, this wrapper can call the protected
		/// Dispose(bool) on any Frm_MaliciousVisitors instance it is given.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeForm(Frm_MaliciousVisitors A_0, bool A_1)
		{
			A_0.Dispose(A_1);
		}
		/// <summary>
		/// Returns the constant true. It has no inputs and no side effects.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AlwaysTrue()
		{
			return true;
		}
		/// <summary>
		/// Returns the constant false, mirroring the wrapper above.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AlwaysFalse()
		{
			return false;
		}
		/// <summary>
		/// The integer is passed unchanged to an external static call, and that call alone decides
		/// the handle that comes back.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RuntimeTypeHandle GetTypeHandle(int A_0)
		{
			return Ixwyuc9BQLLLjGqu1pG.Cs6hEn9t10iKUKWKpxw.YXBmUoWJTsErI(A_0);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type GetTypeFromHandle(RuntimeTypeHandle A_0)
		{
			return Type.GetTypeFromHandle(A_0);
		}
		/// <summary>
		/// Each BeginInit made through this wrapper should be matched by EndInitOf on the same
		/// object once its properties are set.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void BeginInitOf(ISupportInitialize A_0)
		{
			A_0.BeginInit();
		}
		/// <summary>
		/// Layout stays suspended until ResumeLayoutOf or ResumeControlLayout is called on the same
		/// control, so those calls must follow.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SuspendLayoutOf(Control A_0)
		{
			A_0.SuspendLayout();
		}
		/// <summary>
		/// The panel is returned typed as object, so callers must cast it back to SplitterPanel or
		/// Control before using it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPanel1(SplitContainer A_0)
		{
			return A_0.Panel1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPanel2(SplitContainer A_0)
		{
			return A_0.Panel2;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SuspendControlLayout(Control A_0)
		{
			A_0.SuspendLayout();
		}
		/// <summary>
		/// The int key is passed to an external lookup and its result is returned as object. The
		/// key values used in this file are opaque numbers.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetString(int A_0)
		{
			return TlHaFL9yCg577vljxk9.HO6sNE9JCEjPYwromIO.aL5MLndW48D(A_0);
		}
		/// <summary>
		/// The object argument is cast to string, so null is accepted and any non-string value
		/// throws InvalidCastException. The other name-setting wrappers below behave the same way.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDataMember(BindingSource A_0, object A_1)
		{
			A_0.DataMember = (string)A_1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetBindingDataSource(BindingSource A_0, object A_1)
		{
			A_0.DataSource = A_1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddCurrentChanged(BindingSource A_0, EventHandler A_1)
		{
			A_0.CurrentChanged += A_1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDataSetName(DataSet A_0, object A_1)
		{
			A_0.DataSetName = (string)A_1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSchemaSerializationMode(DataSet A_0, SchemaSerializationMode A_1)
		{
			A_0.SchemaSerializationMode = A_1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetToolStripItems(ToolStrip A_0)
		{
			return A_0.Items;
		}
		/// <summary>
		/// The cast requires an actual ToolStripItem array; an array of any other element type
		/// throws InvalidCastException before anything is added.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddToolStripItems(ToolStripItemCollection A_0, object A_1)
		{
			A_0.AddRange((ToolStripItem[])A_1);
		}
		/// <summary>
		/// The third argument is cast to string and used as the resource name that ApplyResources
		/// reads the property values from.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ApplyResources(ComponentResourceManager A_0, object A_1, object A_2)
		{
			A_0.ApplyResources(A_1, (string)A_2);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetMinimumSize(Control A_0, Size A_1)
		{
			A_0.MinimumSize = A_1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSizingGrip(StatusStrip A_0, bool A_1)
		{
			A_0.SizingGrip = A_1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemName(ToolStripItem A_0, object A_1)
		{
			A_0.Name = (string)A_1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSpring(ToolStripStatusLabel A_0, bool A_1)
		{
			A_0.Spring = A_1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRadioChecked(RadioButton A_0, bool A_1)
		{
			A_0.Checked = A_1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRadioTabStop(RadioButton A_0, bool A_1)
		{
			A_0.TabStop = A_1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetGroupBoxTabStop(GroupBox A_0, bool A_1)
		{
			A_0.TabStop = A_1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetButtonVisualStyle(ButtonBase A_0, bool A_1)
		{
			A_0.UseVisualStyleBackColor = A_1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetControls(Control A_0)
		{
			return A_0.Controls;
		}
		/// <summary>
		/// The collection comes in as a typed ControlCollection, so an object returned by
		/// GetControls must be cast before it is passed here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddControl(Control.ControlCollection A_0, Control A_1)
		{
			A_0.Add(A_1);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAllowUserToAddRows(DataGridView A_0, bool A_1)
		{
			A_0.AllowUserToAddRows = A_1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAllowUserToDeleteRows(DataGridView A_0, bool A_1)
		{
			A_0.AllowUserToDeleteRows = A_1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAllowUserToOrderColumns(DataGridView A_0, bool A_1)
		{
			A_0.AllowUserToOrderColumns = A_1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAllowUserToResizeRows(DataGridView A_0, bool A_1)
		{
			A_0.AllowUserToResizeRows = A_1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAutoGenerateColumns(DataGridView A_0, bool A_1)
		{
			A_0.AutoGenerateColumns = A_1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetColumnHeadersHeightSizeMode(DataGridView A_0, DataGridViewColumnHeadersHeightSizeMode A_1)
		{
			A_0.ColumnHeadersHeightSizeMode = A_1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetColumns(DataGridView A_0)
		{
			return A_0.Columns;
		}
		/// <summary>
		/// Like AddToolStripItems, this needs a DataGridViewColumn array; the array comes in as
		/// object, so its type is checked only at run time.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddColumns(DataGridViewColumnCollection A_0, object A_1)
		{
			A_0.AddRange((DataGridViewColumn[])A_1);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetGridDataSource(DataGridView A_0, object A_1)
		{
			A_0.DataSource = A_1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetMultiSelect(DataGridView A_0, bool A_1)
		{
			A_0.MultiSelect = A_1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetGridReadOnly(DataGridView A_0, bool A_1)
		{
			A_0.ReadOnly = A_1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRowTemplate(DataGridView A_0)
		{
			return A_0.RowTemplate;
		}
		/// <summary>
		/// Sets the height on the row given, usually the RowTemplate fetched above, so rows created
		/// later copy that height.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRowHeight(DataGridViewRow A_0, int A_1)
		{
			A_0.Height = A_1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSelectionMode(DataGridView A_0, DataGridViewSelectionMode A_1)
		{
			A_0.SelectionMode = A_1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddCellFormatting(DataGridView A_0, DataGridViewCellFormattingEventHandler A_1)
		{
			A_0.CellFormatting += A_1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddDataError(DataGridView A_0, DataGridViewDataErrorEventHandler A_1)
		{
			A_0.DataError += A_1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDataPropertyName(DataGridViewColumn A_0, object A_1)
		{
			A_0.DataPropertyName = (string)A_1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetColumnName(DataGridViewColumn A_0, object A_1)
		{
			A_0.Name = (string)A_1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetBandReadOnly(DataGridViewBand A_0, bool A_1)
		{
			A_0.ReadOnly = A_1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSelectedIndex(TabControl A_0, int A_1)
		{
			A_0.SelectedIndex = A_1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddSelectedIndexChanged(TabControl A_0, EventHandler A_1)
		{
			A_0.SelectedIndexChanged += A_1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTabPageVisualStyle(TabPage A_0, bool A_1)
		{
			A_0.UseVisualStyleBackColor = A_1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAllowNavigation(WebBrowser A_0, bool A_1)
		{
			A_0.AllowNavigation = A_1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAllowWebBrowserDrop(WebBrowser A_0, bool A_1)
		{
			A_0.AllowWebBrowserDrop = A_1;
		}
		/// <summary>
		/// Installs the callback on the MyWebBrowser instance by replacing FnCheckBlockEnter, so
		/// any earlier callback is dropped, not chained.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCheckBlockEnter(MyWebBrowser A_0, MyWebBrowser.CheckBlockEnter A_1)
		{
			A_0.FnCheckBlockEnter = A_1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetContextMenuEnabled(WebBrowser A_0, bool A_1)
		{
			A_0.IsWebBrowserContextMenuEnabled = A_1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetScriptErrorsSuppressed(WebBrowser A_0, bool A_1)
		{
			A_0.ScriptErrorsSuppressed = A_1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddDocumentCompleted(WebBrowser A_0, WebBrowserDocumentCompletedEventHandler A_1)
		{
			A_0.DocumentCompleted += A_1;
		}
		/// <summary>
		/// Uses +=, so calling it twice with the same handler subscribes it twice and the handler
		/// runs twice per click. The other Add wrappers below work the same way.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddClick(Control A_0, EventHandler A_1)
		{
			A_0.Click += A_1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetWorkerReportsProgress(BackgroundWorker A_0, bool A_1)
		{
			A_0.WorkerReportsProgress = A_1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetWorkerSupportsCancellation(BackgroundWorker A_0, bool A_1)
		{
			A_0.WorkerSupportsCancellation = A_1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddDoWork(BackgroundWorker A_0, DoWorkEventHandler A_1)
		{
			A_0.DoWork += A_1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddRunWorkerCompleted(BackgroundWorker A_0, RunWorkerCompletedEventHandler A_1)
		{
			A_0.RunWorkerCompleted += A_1;
		}
		/// <summary>
		/// WinForms requires an Interval greater than zero, so a zero or negative value throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTimerInterval(System.Windows.Forms.Timer A_0, int A_1)
		{
			A_0.Interval = A_1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddTick(System.Windows.Forms.Timer A_0, EventHandler A_1)
		{
			A_0.Tick += A_1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDateTimeFormat(DateTimePicker A_0, DateTimePickerFormat A_1)
		{
			A_0.Format = A_1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAutoScaleMode(ContainerControl A_0, AutoScaleMode A_1)
		{
			A_0.AutoScaleMode = A_1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFormControls(Control A_0)
		{
			return A_0.Controls;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFormBorderStyle(Form A_0, FormBorderStyle A_1)
		{
			A_0.FormBorderStyle = A_1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlName(Control A_0, object A_1)
		{
			A_0.Name = (string)A_1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetNameOfControl(Control A_0, object A_1)
		{
			A_0.Name = (string)A_1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetShowIcon(Form A_0, bool A_1)
		{
			A_0.ShowIcon = A_1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddLoad(Form A_0, EventHandler A_1)
		{
			A_0.Load += A_1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddFormClosing(Form A_0, FormClosingEventHandler A_1)
		{
			A_0.FormClosing += A_1;
		}
		/// <summary>
		/// EndInit closes the matching BeginInitOf call on the same component.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void EndInitOf(ISupportInitialize A_0)
		{
			A_0.EndInit();
		}
		/// <summary>
		/// Passing true makes the control lay out its pending changes right away; false only clears
		/// the suspension.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ResumeLayoutOf(Control A_0, bool A_1)
		{
			A_0.ResumeLayout(A_1);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void PerformLayoutOf(Control A_0)
		{
			A_0.PerformLayout();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ResumeControlLayout(Control A_0, bool A_1)
		{
			A_0.ResumeLayout(A_1);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void PerformControlLayout(Control A_0)
		{
			A_0.PerformLayout();
		}
		/// <summary>
		/// Takes no arguments and forwards to a single external static call, returning nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InitializeRuntime()
		{
			lIgTqw9YD7OigPGcNpG.UfWGiQ97rBLThqJkvTn.qmvmUo1zU6X8l();
		}
	}
}
