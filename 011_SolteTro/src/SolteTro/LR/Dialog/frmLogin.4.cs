/*
 * Handles a combo selection and a background job on this form. Picking an item stores its text on
 * the object from stVySpbYh3GNEBJMu6s0 and sets one of three states. The worker takes two strings,
 * may remove a directory built from them, and returns a two-element array: a status marker plus
 * either the second string or an error message. The completed handler resets progress and
 * controls, then drops that string from the combo and the shared object.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
	public partial class frmLogin : Form
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnComboSelectionChanged(object sender, EventArgs e)
		{
			// With nothing selected the method returns and no state changes.
			if (k60UaSboq9DcKh2fRkRG(om7Cu5bEVG60887BsgHP(agE6nVtH2R4)) == null)
			{
				return;
			}
			string text = k60UaSboq9DcKh2fRkRG(om7Cu5bEVG60887BsgHP(agE6nVtH2R4)).ToString();
			LSTciobKeqWd1HUV7x0M(stVySpbYh3GNEBJMu6s0(), text);
			BLEV2lboPWSKkjHdIhEp(stVySpbYh3GNEBJMu6s0(), sjnI9ObEvgrKvZ130Sjl(65796));
			dC8MxibKXwhnC4GFy599(qD86U7bYRXtcRGIE98US(stVySpbYh3GNEBJMu6s0()));
			// Only the first of the three matching strings applies. If none matches, Bnn6hX1WD6o
			// and strState keep their values, but llU64NFgkOD still runs.
			if (zwj2hZbYb0yIXOT1YVUJ(klSd1ybYLVjuo91ADGIj(stVySpbYh3GNEBJMu6s0()), sjnI9ObEvgrKvZ130Sjl(65796)))
			{
				VWPKcxbYTWnDhDucitJD(Bnn6hX1WD6o, khD6hJRk7o6);
				strState = (string)sjnI9ObEvgrKvZ130Sjl(65796);
			}
			else if (zwj2hZbYb0yIXOT1YVUJ(klSd1ybYLVjuo91ADGIj(stVySpbYh3GNEBJMu6s0()), sjnI9ObEvgrKvZ130Sjl(16558)))
			{
				VWPKcxbYTWnDhDucitJD(Bnn6hX1WD6o, eW76hHuSi5F);
				strState = (string)sjnI9ObEvgrKvZ130Sjl(16558);
			}
			else if (zwj2hZbYb0yIXOT1YVUJ(klSd1ybYLVjuo91ADGIj(stVySpbYh3GNEBJMu6s0()), sjnI9ObEvgrKvZ130Sjl(65790)))
			{
				VWPKcxbYTWnDhDucitJD(Bnn6hX1WD6o, WDY6h4KIr8g);
				strState = (string)sjnI9ObEvgrKvZ130Sjl(65790);
			}
			llU64NFgkOD();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnWorkerDoWork(object sender, DoWorkEventArgs e)
		{
			string[] array = null;
			string path = null;
			DirectoryInfo directoryInfo = null;
			BackgroundWorker backgroundWorker = sender as BackgroundWorker;
			object[] result;
			try
			{
				// When cancellation is pending, the cancel flag is set and no Result is stored.
				if (NL3LZgboFci1P9gOfCYE(backgroundWorker))
				{
					U6aTeDboBn43mLOSuBQb(e, true);
					return;
				}
				// Work runs only in one mode of zMs6hQcxHi3. Otherwise Result stays null, and the
				// completed handler then shows the text from KSl89RboUd2ueOPfednm.
				if (!zwj2hZbYb0yIXOT1YVUJ(zMs6hQcxHi3, sjnI9ObEvgrKvZ130Sjl(194182)))
				{
					return;
				}
				// The argument needs at least two strings. Elements 0 and 1 are combined into the
				// path, and element 1 is handed back so the completed handler knows what to
				// remove.
				array = (string[])Je1tZAboaXXQvyT7OoAo(e);
				path = (string)ckOCNFbo98Z9fjHPgpJy(array[0], array[1]);
				// The directory step is skipped when the path check fails, but the success result
				// is still returned.
				if (pjF8vibYMM7CG7PZa2cV(path))
				{
					directoryInfo = new DirectoryInfo(path);
					uYvYtTboHb6jRW9g8WKo(directoryInfo, true);
				}
				result = new object[2];
				result[0] = sjnI9ObEvgrKvZ130Sjl(194250);
				result[1] = array[1];
				AEd7hWbotZg0R1CBG7KS(e, result);
			}
			catch (Exception ex)
			{
				// A failure is stored as a result rather than thrown, so the completed handler
				// sees no Error and stops at its marker check.
				result = new object[2];
				result[0] = sjnI9ObEvgrKvZ130Sjl(19540);
				result[1] = QZrWMLboQwIchr609vXo(ex);
				AEd7hWbotZg0R1CBG7KS(e, result);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			string key;
			object[] array;
			try
			{
				if (!bmsSa5boIg7KPqf55MVY(e))
				{
					return;
				}
				// This reset runs before any outcome check, so progress shows 100 and tUA6haQCRtv
				// returns to zero on each completion that passes the first check.
				FGsKQ9bKwtV7GiyeYdGj(hxE6nYMZASG, 100);
				tUA6haQCRtv = 0.0;
				AH5vqZbosU1XcWuULyv0(V2n6nKbkiuf, LfQZu2bo6FooLbZljbb0());
				ayv303bKdbcThJ1IEMcV(Ilj6hWe1LkL, false);
				On7veJbKUZ2RjaZYJSaM(WVM6n9MJSAP, true);
				On7veJbKUZ2RjaZYJSaM(Kf06ng4AZjF, true);
				yHoZ2tbo5yr23wIIFA2M(Kf06ng4AZjF);
				o2S3FCbEWm2GFxywu3n0(hxE6nYMZASG, false);
				if (tiLV8obo148HwV1mB97o(e) != null)
				{
					RgfZSnbomylmel7SKarl(QZrWMLboQwIchr609vXo(tiLV8obo148HwV1mB97o(e)));
					return;
				}
				if (rpEBQJboWWUr0wrL4wlx(e) == null)
				{
					key = (string)KSl89RboUd2ueOPfednm();
					RgfZSnbomylmel7SKarl(key);
					return;
				}
				if (!zwj2hZbYb0yIXOT1YVUJ(zMs6hQcxHi3, sjnI9ObEvgrKvZ130Sjl(194182)))
				{
					return;
				}
				array = (object[])rpEBQJboWWUr0wrL4wlx(e);
				if (!zwj2hZbYb0yIXOT1YVUJ(array[0].ToString(), sjnI9ObEvgrKvZ130Sjl(194250)))
				{
					return;
				}
				sWkvKnbYvu2M8Np1jNhi(C6x6n19vJsT, "");
				sWkvKnbYvu2M8Np1jNhi(nMY6nQQ5uSI, "");
				WFGcHqbYlLiFL9BFkQjE(nMY6nQQ5uSI, "");
				c0kQrSbYgkJ7FAr6Q6Ye(e4E6hzwHjgW, false);
				c0kQrSbYgkJ7FAr6Q6Ye(DrZ6hr5gMCP, false);
				// The returned string is removed from the combo's items only if it is present.
				if (VSvCsLbozb0A7cWGuSNs(VehBDQbYjtqW7Ivevkul(om7Cu5bEVG60887BsgHP(agE6nVtH2R4)), array[1]))
				{
					jxOpQibkwZ4KlKJLa70T(VehBDQbYjtqW7Ivevkul(om7Cu5bEVG60887BsgHP(agE6nVtH2R4)), array[1]);
				}
				rpRGfebYdV2kmpZOjSp3(agE6nVtH2R4, "");
				// When the shared object holds the removed string, its fields are cleared and
				// bP7JTabkTJRkXCcfCBVa is called on it.
				if (xXpCbPbks1V8uCUu8xNd(qD86U7bYRXtcRGIE98US(stVySpbYh3GNEBJMu6s0()), array[1].ToString(), true) == 0)
				{
					LSTciobKeqWd1HUV7x0M(stVySpbYh3GNEBJMu6s0(), "");
					oofL2tbkheo0mXl6yrjV(stVySpbYh3GNEBJMu6s0(), "");
					fn0BT1bkLuIFQY1VseHo(stVySpbYh3GNEBJMu6s0(), false);
					ppnZaAbkbDP4ebG63Nqr(stVySpbYh3GNEBJMu6s0(), false);
					bP7JTabkTJRkXCcfCBVa(stVySpbYh3GNEBJMu6s0());
				}
				key = (string)DROUYcbkJK1mVTto7jmH();
				RgfZSnbomylmel7SKarl(key);
			}
			catch (Exception ex)
			{
				// Any error in the handler is reported together with the full exception text.
				pl8YJWbYprt310EB6uXb(IvqDZgbY8jssJjkcQX3b(sjnI9ObEvgrKvZ130Sjl(69794), ex.ToString()));
			}
		}
	}
}
