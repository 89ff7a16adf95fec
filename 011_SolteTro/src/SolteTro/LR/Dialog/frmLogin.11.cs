/*
 * Wraps single operations behind static helpers that take their operands as object and cast them
 * to the needed type. The operations are Windows Forms control and event access, string and path
 * checks, file and process queries, message boxes, background-worker control, and calls into other
 * classes. Each helper does one cast and one call or assignment and returns any result unchanged.
 * No fields are kept, so the helpers share no state and can be called in any order. A wrong
 * operand type throws InvalidCastException, and a null operand usually fails with
 * NullReferenceException on the member access rather than at the cast.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using SolteTro.LR.Properties;
using SolteTro.LR.UserControls;

namespace SolteTro.LR.Dialog;

public partial class frmLogin : Form
{
	/// <summary>
	/// Adds b to the control's MouseMove handlers; calling this twice with the same delegate makes
	/// that handler run twice per move.
	/// </summary>
	internal static void e7DsiXbKub5GlPXTTXWv(object a, object b)
	{
		((Control)a).MouseMove += (MouseEventHandler)b;
	}

	internal static void yeaZ13bKxJZUp787lEj2(object a, object b)
	{
		((Control)a).MouseUp += (MouseEventHandler)b;
	}

	internal static void QsAwPQbKfGYpq1FnHT8q(object a, object b)
	{
		((QRCodeToLogin)a).QRParentForm = (Form)b;
	}

	internal static void rpyklhbKOieQBCf1pZbo(object a, object b)
	{
		((QRCodeToLogin)a).MsgLabel = (Label)b;
	}

	internal static void E7aphHbKCaTR5yL3UjGZ(object a)
	{
		((QRCodeToLogin)a).QRCodeStart();
	}

	internal static IntPtr xXycDgbKreS6ETbC5p8w(object a)
	{
		// Reading Handle forces creation of the native window if it does not exist yet, so this
		// can have side effects on a control that has not been shown.
		return ((Control)a).Handle;
	}

	internal static MouseButtons JkNLugbKG9lpiq0fmoyC(object a)
	{
		return ((MouseEventArgs)a).Button;
	}

	internal static int A32fRkbKMlwCMBwjbh96(object a)
	{
		return ((MouseEventArgs)a).X;
	}

	internal static int aTPCHcbKDWCBLha6nZ1T(object a)
	{
		return ((MouseEventArgs)a).Y;
	}

	internal static Point qhdffkbKiXpeYBDXBBxH()
	{
		// The position is in screen coordinates, not relative to any control; use the
		// PointToClient helper to convert it.
		return Control.MousePosition;
	}

	internal static object cFyW1cbK746GTthggTPQ(object a)
	{
		return ((Control)a).Parent;
	}

	internal static object JKRgoJbKjEUgY7oCP090()
	{
		return PublicData.Instance;
	}

	internal static object XkIMnvbKcDSRlCmMt8a1(object a)
	{
		return ((ImageTextBox)a).InnerText;
	}

	internal static object HZLjPXbKNAQ4cLlVNPKt(object a)
	{
		// Removes leading and trailing whitespace only, for example "  user1 " becomes "user1"
		// while "us er" keeps its inner space.
		return ((string)a).Trim();
	}

	internal static object dGNmF2bKnE9kwGHSpGOf()
	{
		return Path.GetInvalidFileNameChars();
	}

	internal static int EPGQ29bK4gEfx7xTVrTU(object a, object b)
	{
		// Returns the index of the first character found in the array, or -1 when none occurs. For
		// example, "ab\c" checked against the invalid file-name characters on Windows gives 2.
		return ((string)a).IndexOfAny((char[])b);
	}

	internal static object rUIlM2bKESqq2eejekBS()
	{
		return xQasy1QmNxf2YA9MVxH.qEtLyGQHhvkRY2t0Pfx.fNSEPY5qLOt();
	}

	internal static char WJZ4bNbKYXqkxpCRTfh0(object a, int b)
	{
		// The index must be from 0 to Length - 1, or IndexOutOfRangeException is thrown.
		return ((string)a)[b];
	}

	internal static object QWaOnUbKKF9bllL1DhI6(object a, object b, object c)
	{
		// Replaces every occurrence of b with c; a null or empty b throws, while a null c removes
		// the matches.
		return ((string)a).Replace((string)b, (string)c);
	}

	internal static DialogResult fh56FtbKoaMoJ2qdh5rd(object a, object b)
	{
		return MessageBox.Show((IWin32Window)a, (string)b);
	}

	internal static bool iqVtyxbKkMUldytnik6u(object a)
	{
		return ((Control)a).Focus();
	}

	internal static object oyTQxTbKgjq7DxRFB49V()
	{
		return Path.GetInvalidPathChars();
	}

	internal static object MefaF5bK24i3FvSsEhxW(object a)
	{
		return ((ImageCombox)a).InnerText;
	}

	internal static object meUjTBbKZJoyKIwyEyn6()
	{
		return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.gTLSIVckrU1();
	}

	internal static object G87KvobKv2SgNwkdLQMm(object a)
	{
		return CheckData.ChecKServerUrl((string)a);
	}

	internal static object bc6BB8bKlG3n0nwRyATD()
	{
		return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.LssStM5xBAa();
	}

	internal static object bIN0eRbKR3yLSZsQ3cDY()
	{
		return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.rTAStHtHeYv();
	}

	internal static object FqjIlubK9rlkkkXnkeGE(object a)
	{
		return ((Settings)a).lng;
	}

	internal static bool Ww4VsSbK0ubQq1KdQVEA(object a, object b)
	{
		// String inequality compares contents ordinally and case-sensitively, so "A" and "a"
		// differ, and two nulls count as equal.
		return (string)a != (string)b;
	}

	internal static object bLYyoWbKS7pnGqirT33j()
	{
		return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.URwStjpIkmf();
	}

	internal static object l80C2mbK3DHkquCiTCMK()
	{
		return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.hQDSt0GgStl();
	}

	internal static void LSTciobKeqWd1HUV7x0M(object a, object b)
	{
		((Settings)a).websiteid = (string)b;
	}

	internal static void dC8MxibKXwhnC4GFy599(object a)
	{
		PublicData.LoadSiteidUserSets((string)a);
	}

	internal static void ayv303bKdbcThJ1IEMcV(object a, bool b)
	{
		((Timer)a).Enabled = b;
	}

	internal static object FU4Ka7bK8kqB5y8WNB12(object a, object b, object c)
	{
		// Null arguments are treated as empty strings, so the result is never null.
		return string.Concat((string)a, (string)b, (string)c);
	}

	internal static object QTQ60UbKpb30OpLLZdh7(object a)
	{
		return hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.Th7EjIAJhvS(a);
	}

	internal static object f59NrsbKVH0jSCvvKHlp(object a)
	{
		return string.Concat((string[])a);
	}

	internal static void pBtUXCbKygQcyc5fXvwS(object a, object b, bool c)
	{
		// When c is false and the target exists, IOException is thrown; when true the target is
		// overwritten.
		File.Copy((string)a, (string)b, c);
	}

	internal static DateTime XkYUk9bKABo6oeGX3QoT(object a)
	{
		// A missing file does not throw here; the call returns a fixed early time instead, so
		// callers cannot detect absence from an exception.
		return File.GetLastWriteTimeUtc((string)a);
	}

	internal static bool h40Ys5bKqV5r6AqyTf87()
	{
		return hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.X45EjtOB4XQ();
	}

	internal static object zeThIGbKPhiNDKVohZ3c()
	{
		return cPqeB7G2FEW87nw8qba.qqIPyCGf6McHQKtGddS.XEEEt4UgJkg();
	}

	internal static object iRIeI9bKFC1ruPrI3nOL()
	{
		return Process.GetCurrentProcess();
	}

	internal static object Wg7MiCbKBE34kpL4eZ66(object a)
	{
		return ((Process)a).ProcessName;
	}

	internal static object Kt534VbKaZumLMWKmsa8(object a)
	{
		// The returned array includes the current process itself when its name is passed, so a
		// single running instance yields a length of one.
		return Process.GetProcessesByName((string)a);
	}

	internal static object JqXCFgbKHRvVJlhNaDaE()
	{
		// The default encoding depends on the runtime and system settings, so the bytes produced
		// for non-ASCII text can differ between machines.
		return Encoding.Default;
	}

	internal static object Nlv6wFbKtoAG338CNyTq(object a, object b)
	{
		return ((Encoding)a).GetBytes((string)b);
	}

	internal static IntPtr IdAOjqbKQEwlraGSFGgw(int a)
	{
		return (IntPtr)a;
	}

	internal static object s95EiGbKIvfRcc8vP0Jp(object a)
	{
		return ((Form)a).Owner;
	}

	internal static void OvuRoRbK61bvoQbm0ec6(object a, bool b)
	{
		((NotifyIcon)a).Visible = b;
	}

	internal static void QBjkggbK5iqgPqBx3B3E()
	{
		Application.Exit();
	}

	internal static int aKgLSQbK1GQmBNnXK93y(object a, int b, int c)
	{
		// The lower bound is inclusive and the upper exclusive, so Next(1, 10) returns 1 to 9.
		// Equal bounds return that value, and b greater than c throws ArgumentOutOfRangeException.
		return ((Random)a).Next(b, c);
	}

	internal static object rSQj0pbKmUBYNlVGa8M0()
	{
		return PublicData.BuildClientDISKID();
	}

	internal static object DZvLndbKWnbnLUncTX3M()
	{
		return Application.ProductVersion;
	}

	internal static void On7veJbKUZ2RjaZYJSaM(object a, bool b)
	{
		((Control)a).Enabled = b;
	}

	internal static void CiGlOZbKziNUG7H2ZHSj(object a)
	{
		((MarshalByValueComponent)a).Dispose();
	}

	internal static object dgSJybbowAvpdYX7jtsG()
	{
		return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.qhWStWubL8a();
	}

	internal static void AH5vqZbosU1XcWuULyv0(object a, object b)
	{
		((Control)a).Text = (string)b;
	}

	internal static void YDONp1bohIIAFJDm8iFs(object a, object b)
	{
		((BackgroundWorker)a).RunWorkerAsync(b);
	}

	internal static Color HeednnboLGYw7NQc6dRs(object a)
	{
		return ((Control)a).BackColor;
	}

	internal static object ugDWaRbobTgjkqLgwD7m(object a)
	{
		return ((ToolStrip)a).Items;
	}

	internal static void Q0T6vkboTJp69aBtNMTm(object a)
	{
		((ToolStripItemCollection)a).Clear();
	}

	internal static object mIDKtMboJZRjgPZH8Zo5()
	{
		return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.SjtStX0Odcu();
	}

	internal static object kG7iXrbouLYltVfhQH9Y(object a, object b, object c, object d)
	{
		// Creates the menu item, appends it and returns it, so the caller can adjust size or
		// scaling on the returned item.
		return ((ToolStripItemCollection)a).Add((string)b, (Image)c, (EventHandler)d);
	}

	internal static object y20J2OboxwhciedaL2L1()
	{
		return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.nHySthJN1IF();
	}

	internal static object exkrU2bofifVjoWYiE4L()
	{
		return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.yobStIopoL0();
	}

	internal static object dEq1KXboO7WBWQ4QR5hw(object a, int b)
	{
		// The index must lie within the collection's current count, or ArgumentOutOfRangeException
		// is thrown.
		return ((ToolStripItemCollection)a)[b];
	}

	internal static void d53pjZboC9lw94VBIkhF(object a, Size b)
	{
		((ToolStripItem)a).Size = b;
	}

	internal static void qWlAaUborVNVL77Ty3UF(object a, bool b)
	{
		((ToolStripItem)a).AutoSize = b;
	}

	internal static void sErXJHboGRlgUbyBKsrT(object a, ToolStripItemImageScaling b)
	{
		((ToolStripItem)a).ImageScaling = b;
	}

	internal static Point mvD2sdboMn4vQFswpWAH(object a, Point b)
	{
		// Converts screen coordinates to the control's client coordinates. If the client area
		// starts at screen (100, 50), screen point (130, 70) becomes (30, 20).
		return ((Control)a).PointToClient(b);
	}

	internal static void shq5vGboDN2qZEWmL7P2(object a, object b, Point c)
	{
		((ToolStripDropDown)a).Show((Control)b, c);
	}

	internal static object oA1BTMboibr18FYTpIDU(object a)
	{
		return ((ToolStripItem)a).Text;
	}

	internal static Color MI0Tegbo70rWYRKwu6wv(int a, int b, int c)
	{
		// Alpha is fixed at 255 (opaque). Each component must be 0 to 255, or ArgumentException is
		// thrown.
		return Color.FromArgb(a, b, c);
	}

	internal static object I0Rb4bbojlIyLCPGW8tO(object a)
	{
		return ((Control)a).Tag;
	}

	internal static int gTbXYgbocyRk84JGs3fJ(object a, object b)
	{
		// Culture-sensitive comparison returning negative, zero or positive. A null sorts before
		// any string, and two nulls compare equal.
		return string.Compare((string)a, (string)b);
	}

	internal static void RpNdHpboNHEivKocuQcb(object a, object b)
	{
		((Control)a).BackgroundImage = (Image)b;
	}

	internal static object SZAtdbbonTSk5jRDdFsg()
	{
		return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.CVkSty5egut();
	}

	internal static void YboBPcbo447XQOrMtFB7(object a)
	{
		hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.GROEjHYcGql(a);
	}

	internal static bool Sjvr7ZboEcBUchhC3rAl(object a)
	{
		return ((BackgroundWorker)a).IsBusy;
	}

	internal static void LtbuFoboYVKiiaKPo91f(object a)
	{
		((BackgroundWorker)a).CancelAsync();
	}

	internal static void OtgDJ2boKg3FChAEpb9l()
	{
		// Processes queued window messages immediately, so event handlers may run re-entrantly
		// before this call returns.
		Application.DoEvents();
	}

	internal static void E2I5Mlboof7jPj2sjQDB(object a)
	{
		((Form)a).Close();
	}

	internal static object e83teFbokkLDswa8UBWa()
	{
		return cPqeB7G2FEW87nw8qba.qqIPyCGf6McHQKtGddS.bJqEtl6Z2Kc();
	}

	internal static object O9DJoGbog2Z0XYrP1Mmo(object a)
	{
		return ((Form)a).OwnedForms;
	}

	internal static object HaFjqubo2nZnH7QWHY2C(object a)
	{
		return ((Control)a).Name;
	}

	internal static void Ro0KToboZx4KATWaqovv(object a)
	{
		((Form)a).Activate();
	}

	internal static void BxhnbUbovNo2tqqFQC9f(object a, bool b)
	{
		((Form)a).TopMost = b;
	}

	internal static void FrX7MfbolFsiYkNWkgFj(object a, int b)
	{
		((TabControl)a).SelectedIndex = b;
	}

	internal static void gw11cyboRWoILxAdBPXa(object a, object b)
	{
		((Form)a).Show((IWin32Window)b);
	}

	internal static object ckOCNFbo98Z9fjHPgpJy(object a, object b)
	{
		return Path.Combine((string)a, (string)b);
	}

	internal static object zklFymbo0nWvt8itIDRF()
	{
		return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.WShSIzXjXjH();
	}

	internal static object yqyDkQboSHZBvgQ10Pii()
	{
		return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.oY8St62CLtm();
	}

	internal static DialogResult dJp1Rfbo3ZPjKQyI6jiV(object a, object b, object c, MessageBoxButtons d, MessageBoxIcon e, MessageBoxDefaultButton f)
	{
		// Returns which button the user pressed, blocking until the box is closed, with f choosing
		// the initially focused button.
		return MessageBox.Show((IWin32Window)a, (string)b, (string)c, d, e, f);
	}

	internal static object gSrKw4boeBnj5ih0S156()
	{
		return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.OQGStS3BERB();
	}

	internal static object zNFVqBboX9ct483GtSLJ()
	{
		return WRLTYIQqUwLKk5oUi12.H3q2PEQ3tTd8POlF1sR.IC2St2H6GNS();
	}

	internal static object vCjY0FbodTsF7TWGATEA(object a)
	{
		return ((Control)a).Text;
	}

	internal static char iOk2prbo8UwZkn2mlRWC(object a)
	{
		return ((KeyPressEventArgs)a).KeyChar;
	}

	internal static bool oprwQebopL7HDyY4e5s1(char a)
	{
		// True only for lowercase letters, so digits and symbols are left alone by a caller that
		// upper-cases on this test.
		return char.IsLower(a);
	}

	internal static char bWclexboVRDRo6C9YdU6(char a)
	{
		// Uses the current culture's casing rules, for example 'a' becomes 'A'.
		return char.ToUpper(a);
	}

	internal static void PCq5IWboyhbrja2hKc0A(object a, object b)
	{
		((ComboBox)a).SelectedText = (string)b;
	}

	internal static void FEmWtoboAVGWjd7Ouqnb(object a, bool b)
	{
		((KeyPressEventArgs)a).Handled = b;
	}

	internal static object k60UaSboq9DcKh2fRkRG(object a)
	{
		return ((ComboBox)a).SelectedItem;
	}

	internal static void BLEV2lboPWSKkjHdIhEp(object a, object b)
	{
		((Settings)a).loginstate = (string)b;
	}

	internal static bool NL3LZgboFci1P9gOfCYE(object a)
	{
		// Reflects a prior CancelAsync call; it stays false unless cancellation was requested.
		return ((BackgroundWorker)a).CancellationPending;
	}

	internal static void U6aTeDboBn43mLOSuBQb(object a, bool b)
	{
		((CancelEventArgs)a).Cancel = b;
	}

	internal static object Je1tZAboaXXQvyT7OoAo(object a)
	{
		return ((DoWorkEventArgs)a).Argument;
	}

	internal static void uYvYtTboHb6jRW9g8WKo(object a, bool b)
	{
		((DirectoryInfo)a).Delete(b);
	}

	internal static void AEd7hWbotZg0R1CBG7KS(object a, object b)
	{
		((DoWorkEventArgs)a).Result = b;
	}

	internal static object QZrWMLboQwIchr609vXo(object a)
	{
		return ((Exception)a).Message;
	}

	internal static bool bmsSa5boIg7KPqf55MVY(object a)
	{
		// True when the background operation ended through cancellation, in which case its result
		// should not be read.
		return ((AsyncCompletedEventArgs)a).Cancelled;
	}

	internal static object LfQZu2bo6FooLbZljbb0()
	{
		return VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.CdHSRcuONKn();
	}
}
