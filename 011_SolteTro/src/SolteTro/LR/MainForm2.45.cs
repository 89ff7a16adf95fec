using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Data.SQLite;
using System.Drawing;
using System.Data;
using SolteTro.LR.SHook;
using SolteTro.LR.Properties;

namespace SolteTro.LR
{
	public partial class MainForm2 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Every HtmlEdit2 setter here throws InvalidCastException if the first argument is another
		/// control type.
		/// </summary>
		internal static void dGvTkvTgGVKvKkrj0qoF(object a, bool value) => ((HtmlEdit2)a).CannSend = value;

		internal static void rbX7JNTgM5H6MYMrNuaT(object a, bool value) => ((HtmlEdit2)a).CannSendFile = value;

		internal static void UFkddKTgDBtjb3mWiIhA(object a, bool value) => ((HtmlEdit2)a).CanPushFileImage = value;

		internal static void fWfWgGTgiIeGIXOEDCKx(object a, bool value) => ((HtmlEdit2)a).CanTranslate = value;

		internal static void xPIANiTg7eVoo1EfY7Vs(object a, int value) => ((HtmlEdit2)a).ChatEditKind = value;

		internal static void FkdxjLTgjPY3uXf0RUag(object a, object b) => ((HtmlEdit2)a).Html = (string)b;

		internal static void xYFE3kTgcyynxLL6PbLX(object a, bool value) => ((HtmlEdit2)a).ShowZDY = value;

		internal static void vYSVoRTgNNSNyUlpJqmR(object a, bool b) => ((Control)a).TabStop = b;

		/// <summary>
		/// Each call adds another subscription, so calling it twice for the same handler makes that
		/// handler run twice per event.
		/// </summary>
		internal static void NVDbvhTgnEZf5nPdA0fI(object a, object b) => ((HtmlEdit2)a).OnHtmEnter += (HtmlEdit2.OnHtmEnterHandler)b;

		internal static void DIJNyPTg4weSuOGvC6Up(object a, object b) => ((HtmlEdit2)a).OnSend += (HtmlEdit2.OnSendHandler)b;

		internal static void pIUn6aTgEuI9Z5g4pF26(object a, object b) => ((HtmlEdit2)a).OnSave += (HtmlEdit2.OnSaveHandler)b;

		internal static void CZ4CoHTgYU9gO4qOZOMj(object a, object b) => ((HtmlEdit2)a).OnHtmLeave += (HtmlEdit2.OnHtmLeaveHandler)b;

		internal static void UxfbjCTgKQwaDp4eWoxD(object a, object b) => ((HtmlEdit2)a).OnSendUrl += (HtmlEdit2.OnSendUrlHandler)b;

		internal static void z9xQ3VTgouPVntuXmt4a(object a, object b) => ((HtmlEdit2)a).OnTranslate += (HtmlEdit2.OnTranslateHandler)b;

		internal static void s31eKKTgkJ4mEOOUcRWQ(object a, object b) => ((HtmlEdit2)a).OnSendFile += (HtmlEdit2.OnSendFileHandler)b;

		internal static void OdiYJ3TggZv5Nmc66Sxn(object a, object b) => ((HtmlEdit2)a).OnCaptureImg += (HtmlEdit2.OnCaptureImgHandler)b;

		internal static void QeilYVTg2IgJBlaSw29M(object a, object b) => ((Dialog.Translator)a).OnTranslateSuccess += (Dialog.Translator.OnTranslateSuccessHandler)b;

		internal static void RltC92TgZdg3eyf0FAoG(object a, ColorDepth b) => ((ImageList)a).ColorDepth = b;

		internal static void iYSk6FTgv1OiHrSkMWte(object a, object b) => ((ToolStripDropDownItem)a).DropDown = (ToolStripDropDown)b;

		internal static void mZXZ9ETglisTj0OEAIkH(object a, object b) => ((ToolStripDropDown)a).OwnerItem = (ToolStripItem)b;

		internal static void Pb1YZiTgRcUd5eOhr3J1(object a, Color b) => ((ToolStripItem)a).ForeColor = b;

		internal static void smtJ9rTg9XBowVatV4Wi(object a, Size b) => ((ToolStrip)a).ImageScalingSize = b;

		internal static void X4FsKATg05Qx9bs2dZu2(object a, Color b) => ((ToolStripItem)a).BackColor = b;

		/// <summary>
		/// A sprung label takes whatever width the other status items leave.
		/// </summary>
		internal static void WR7cFsTgS4ibIS0dCBlP(object a, bool b) => ((ToolStripStatusLabel)a).Spring = b;

		internal static void PqFBZHTg3NIXmTfwqoCd(object a, int b) => ((ToolStripProgressBar)a).Step = b;

		internal static void Kk57TKTgeBb1esA637Da(object a, Padding b) => ((ToolStripItem)a).Padding = b;

		internal static void N2CP87TgXpj4R9aYGrml(object a, ToolStripItemDisplayStyle b) => ((ToolStripItem)a).DisplayStyle = b;

		/// <summary>
		/// This is the live collection, so changes to it show up in the menu at once.
		/// </summary>
		internal static object QuJHAHTgdJLlGeJiaX3h(object a) => ((ToolStripDropDownItem)a).DropDownItems;

		internal static void tnndKLTg8XwvYsbyJaMI(object a, object b) => ((ToolStripDropDownItem)a).DropDownOpening += (EventHandler)b;

		/// <summary>
		/// The interval must be positive, otherwise the setter throws.
		/// </summary>
		internal static void hCb17GTgpZYKgX0rCWAv(object a, int b) => ((Timer)a).Interval = b;

		internal static void l8FEeQTgVGlh580UMbHk(object a, object b) => ((Timer)a).Tick += (EventHandler)b;

		/// <summary>
		/// CancelAsync throws unless this has been set to true.
		/// </summary>
		internal static void IEYaFTTgyTSgSZkblqfQ(object a, bool b) => ((System.ComponentModel.BackgroundWorker)a).WorkerSupportsCancellation = b;

		internal static void WJd4kdTgAraVRwScmAVF(object a, object b) => ((System.ComponentModel.BackgroundWorker)a).DoWork += (System.ComponentModel.DoWorkEventHandler)b;

		internal static void UgyLTbTgqal5B3WVD9pU(object a, object b) => ((System.ComponentModel.BackgroundWorker)a).RunWorkerCompleted += (System.ComponentModel.RunWorkerCompletedEventHandler)b;

		/// <summary>
		/// ReportProgress throws unless this has been set to true.
		/// </summary>
		internal static void D5FNtVTgPftM8ZSBggmm(object a, bool b) => ((System.ComponentModel.BackgroundWorker)a).WorkerReportsProgress = b;

		internal static void KmuopVTgF3hMHQgFOxrB(object a, object b) => ((NotifyIcon)a).ContextMenuStrip = (ContextMenuStrip)b;

		internal static void YNIVxmTgBZKmDaGXQRtD(object a, object b) => ((NotifyIcon)a).BalloonTipClicked += (EventHandler)b;

		internal static void G32OsSTgaVxc8v59cLAn(object a, object b) => ((NotifyIcon)a).DoubleClick += (EventHandler)b;

		internal static void gmYPglTgH5YlxAW7JXo5(object a, AutoScaleMode b) => ((ContainerControl)(a)).AutoScaleMode = b;

		/// <summary>
		/// This is the live child collection, so adding to it parents the control.
		/// </summary>
		internal static object Wkbk3NTgt965ND4you1W(object a) => ((Control)a).Controls;

		internal static void qWwCitTgQ2W9Ko5OcVcy(object a, object b) => ((Form)a).MainMenuStrip = (MenuStrip)b;

		internal static void RXNUw7TgIUQUog44ZU61(object a, object b) => ((Control)a).Name = (string)b;

		internal static void BiXc2RTg6K6Fkb2friWv(object a, FormWindowState b) => ((Form)a).WindowState = b;

		internal static void HayhrSTg58DHKlUKHEgq(object a, object b) => ((Form)a).Load += (EventHandler)b;

		internal static void N0AU7uTg192s68FaKk3c(object a, object b) => ((Form)a).Activated += (EventHandler)b;

		internal static void cJlLNmTgmHAuYy9ssGTo(object a, object b) => ((Form)a).FormClosing += (FormClosingEventHandler)b;

		internal static void qT7CtTTgW5gvrugSahrc(object a, object b) => ((Control)a).Resize += (EventHandler)b;

		/// <summary>
		/// Passing true runs any layout that was deferred while layout was suspended.
		/// </summary>
		internal static void ag9kifTgUpVT5gpflH1y(object a, bool b) => ((Control)a).ResumeLayout(b);

		/// <summary>
		/// This must pair with an earlier BeginInit on the same component.
		/// </summary>
		internal static void UnuY7NTgzQ5UfETgywv9(object a) => ((System.ComponentModel.ISupportInitialize)a).EndInit();

		internal static void k6TH1XT2wvCktRZCQtll(object a) => ((Control)a).PerformLayout();

		internal static void SRfSqqT2sSysh5kB6FEo(object a, bool b) => ((Control)a).ResumeLayout(b);

		internal static void yjlYjbT2htVn7p8iCdVX(object a) => ((Control)a).PerformLayout();

		/// <summary>
		/// The document is null until the first navigation has completed.
		/// </summary>
		internal static object kfxM47T2LkV4IdRHGnc1(object a) => ((WebBrowser)a).Document;

		/// <summary>
		/// The body can still be null while the page is loading.
		/// </summary>
		internal static object N24pb4T2bNQmCyoubNtC(object a) => ((HtmlDocument)a).Body;

		/// <summary>
		/// HtmlElement defines its own != operator, so this compares the wrapped DOM elements
		/// rather than the managed wrapper objects. A null argument casts to null without throwing.
		/// </summary>
		internal static bool B36svJT2TfTHZ1YEGw9D(object a, object b) => ((HtmlElement)a) != (HtmlElement)b;

		internal static object WbrPHRT2JbUMrKT3vbZD(object a) => ((HtmlElement)a).InnerHtml;

		/// <summary>
		/// A non-string argument throws InvalidCastException. A null one is reported as empty.
		/// </summary>
		internal static bool ScXNNeT2uk8UMgCVncKY(object a) => string.IsNullOrEmpty((string)a);

		/// <summary>
		/// Regex.Replace throws on a null input, pattern or replacement, and on a malformed
		/// pattern.
		/// </summary>
		internal static object I2lJILT2xxFqgEHJBBG1(object a, object b, object c) => Regex.Replace((string)a, (string)b, (string)c);

		internal static object mV4lBUT2f1JEjGi485oK(object a, object b, object c, RegexOptions d) => Regex.Replace((string)a, (string)b, (string)c, d);

		internal static object O9v2HHT2OnXA77fFUpia(object a) => CheckData.ReplaceHtmlOnerror((string)a);

		/// <summary>
		/// This replaces every child node of the element.
		/// </summary>
		internal static void J5p15rT2C4fW7Aijsgbm(object a, object b) => ((HtmlElement)a).InnerHtml = (string)b;

		/// <summary>
		/// A null receiver throws NullReferenceException. A null argument only compares unequal.
		/// </summary>
		internal static bool i1dwEhT2r25b4lFBmVdM(object a, object b, StringComparison c) => ((string)a).Equals((string)b, c);

		internal static int Jr88cIT2GmcrS6oCBx4r(object a) => ((TabControl)a).SelectedIndex;

		/// <summary>
		/// This is the single shared settings instance, so changes made through it are seen
		/// everywhere.
		/// </summary>
		internal static object NWfNapT2MHUtISWKd3aK() => Settings.Default;

		internal static bool pUY5H8T2DtlU0bTamhr0(object a) => ((Settings)a).scroll_all;

		internal static bool ddeuoCT2iuA4O2dSJETH(object a) => ((HtmlEdit2)a).CannSend;

		/// <summary>
		/// The height of this rectangle is the full content height, so passing it to the ScrollTop
		/// setter below moves to the bottom.
		/// </summary>
		internal static Rectangle qb9aHuT27sUbW73Tla3U(object a) => ((HtmlElement)a).ScrollRectangle;

		/// <summary>
		/// The browser clamps values past the end of the content.
		/// </summary>
		internal static void wUFdaRT2jgmk1q7rU0DC(object a, int b) => ((HtmlElement)a).ScrollTop = b;

		internal static void ItSg6PT2cqw2fQbcZSiw(object a, object b) => ((Control)a).Tag = b;

		internal static void KJR7y8T2NHjbp5xriXoj(object a) => MyDeBug.debug((Exception)a);

		internal static object kPcEH6T2nv4dPsNx4uqI() => PublicData.Instance;

		/// <summary>
		/// A null or empty separator array splits on whitespace instead. Adjacent separators yield
		/// empty entries.
		/// </summary>
		internal static object ADCNmbT24G86O9r1HQWv(object a, object b) => ((string)a).Split((char[])b);

		internal static object Ai3bunT2Ewf1Bb2yR873() => Application.StartupPath;

		/// <summary>
		/// A null or empty search string throws. A null replacement removes every match.
		/// </summary>
		internal static object XsBlZfT2YLYQPBi3THEV(object a, object b, object c) => ((string)a).Replace((string)b, (string)c);

		internal static object egF0DmT2KGZaMC13ZhWE() => KZK18UQeJseKtpCT9Fk.VWL2u5QuV8dWFeFiTkP.YYGSntBA01b();

		internal static object BGCsGiT2oFuHhG7fcR3Z() => KZK18UQeJseKtpCT9Fk.VWL2u5QuV8dWFeFiTkP.WUDSnnGS4uR();

		internal static object qVXlsnT2kfhrLfbFZTV2(object a) => ((Control)a).Font;

		internal static object uHCrZwT2gfYdZkllebGr(object a) => ((Font)a).Name;

		/// <summary>
		/// Null elements count as empty strings, but a null array throws.
		/// </summary>
		internal static object gMu2hqT22A5Y2WsJmZrP(object a) => string.Concat((string[])a);

		internal static void fOt6qZT2ZK2IHcCodb4U(object a, object b) => ((MouseHook)a).MouseMove += (MouseEventHandler)b;

		internal static void qvNH0UT2vqt06NC5I5T3(object a, object b) => ((MouseHook)a).MouseDown += (MouseEventHandler)b;

		internal static void hf3TghT2lVpsHcSLocEd(object a, object b) => ((KeyboardHook)a).KeyDown += (KeyEventHandler)b;

		internal static void kBwbSbT2RewVa7vfQJrJ(object a, object b) => ((KeyboardHook)a).KeyUp += (KeyEventHandler)b;

		internal static bool FfiaDLT29BYrG4hKa6Ux(object a) => ((Settings)a).CheckLeave;

		internal static void DLYB5IT20JGB772M8uwI(object a) => ((GlobalHook)a).Start();

		internal static int VjcQAsT2SufUrHCSBxfa(object a) => ((Settings)a).mousefchat_k;

		internal static void dGrQ1xT23bPF9gvCdoGy(object a) => ((GlobalHook)a).Stop();

		internal static void EoFCl8T2enh4eOLpCTZO() => StopHook();

		internal static void brFdb6T2XtwIhZcSjbD1() => StartHook();

		/// <summary>
		/// This reads the modifier state at the time of the call, not the state carried by the key
		/// event being handled.
		/// </summary>
		internal static Keys nYvhgZT2difBpLnrJJKl() => ModifierKeys;

		internal static Keys OL29VMT28PmuUA0KMm7Y(object a) => ((KeyEventArgs)a).KeyCode;

		internal static int jmbgjnT2pjiGNB2MSEAq(object a) => ((Settings)a).mousefchat_m;

		/// <summary>
		/// Null arguments count as empty strings, so the result is never null.
		/// </summary>
		internal static object qW6seNT2VZtcv8avUNCJ(object a, object b) => string.Concat((string)a, (string)b);

		internal static void fGP6PYT2yFHdgRVbukpi(object a) => MyDeBug.debug((string)a);

		/// <summary>
		/// Local time, so values can jump when daylight saving time changes.
		/// </summary>
		internal static DateTime IYdcw6T2AQ3FiNUPIDdA() => DateTime.Now;

		internal static bool rJL1lRT2qKExNuwWOBwZ(object a) => ((ToolStripItem)a).Enabled;

		internal static bool qWgGcxT2PPQPvRXXefaU(object a) => ((Timer)a).Enabled;

		internal static int jQDhEkT2FQ3ejUyRR256(object a) => ((C1.Win.C1FlexGrid.RowColCollection)a).Count;

		/// <summary>
		/// ArrayList.Contains compares with Equals.
		/// </summary>
		internal static bool WEQ7nhT2BBgLMDjd7lij(object a, object b) => ((System.Collections.ArrayList)a).Contains(b);

		/// <summary>
		/// Add never rejects duplicates, so a caller that must keep the list unique checks Contains
		/// first.
		/// </summary>
		internal static int kyxiTqT2auNBieprUPju(object a, object b) => ((System.Collections.ArrayList)a).Add(b);

		internal static object X9Y4qiT2HdTy5dvSNAup(object a) => ((ODS)a).Chattb;

		internal static int cXvPEvT2tZ69YvSxVVSV(object a) => ((ODS.ChattbDataTable)a).Count;

		internal static object hH71YbT2Q1YxG1QvIi77(object a) => ((DataTable)a).DefaultView;

		internal static object AAVL9cT2ITMb9VEK9uWh(object a) => ((Settings)a).loginname;

		internal static object Edv2pfT261XbkSyeTBwJ(object a, object b, object c) => string.Concat((string)a, (string)b, (string)c);

		/// <summary>
		/// The filter uses DataColumn expression syntax. Text built by concatenation needs string
		/// values in single quotes with embedded quotes doubled, or setting it throws. The view is
		/// refiltered as soon as this is set.
		/// </summary>
		internal static void AJ8FheT25rXVblKYlFk2(object a, object b) => ((DataView)a).RowFilter = (string)b;

		internal static int PlKWcnT2177OCp0ynnaX(object a) => ((DataView)a).Count;

		internal static object bTDUNnT2m7OEIroCLkvZ(object a) => ((DataView)a).GetEnumerator();

		/// <summary>
		/// Current is only valid after MoveNext has returned true.
		/// </summary>
		internal static object oyNyRAT2WkOjqlwUwDLV(object a) => ((System.Collections.IEnumerator)a).Current;

		/// <summary>
		/// An unknown column name throws. A database null comes back as DBNull.Value, not null.
		/// </summary>
		internal static object l2CmaST2U7uLAx9xgsub(object a, object b) => ((DataRowView)a)[(string)b];

		internal static bool cyjq9mT2zAi5DxXs1VrS(object a) => ((System.Collections.IEnumerator)a).MoveNext();

		internal static void KrmkK0TZwRmNqpclxEuk() => lIgTqw9YD7OigPGcNpG.UfWGiQ97rBLThqJkvTn.qmvmUo1zU6X8l();
	}
}
