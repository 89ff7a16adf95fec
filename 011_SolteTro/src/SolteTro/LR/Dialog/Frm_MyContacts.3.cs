/*
 * Runs when a BackgroundWorker finishes on this form and chooses what to do by testing ffhElnNCP4v
 * against a chain of keyed strings from demEnWMOSQ3DSpA069Fu. One branch writes a file under the
 * user's Personal folder, built from a string[] result, the pieces of PublicData.fonts and several
 * getters. Another loads a MyContactsDS into faDEwZHPSQe and recomputes the counts SrBElI9yn1x
 * shows. The other branches choose one of two or three getters and pass its result to
 * NuEU6jMGzQ8SYacGBDyZ or dre4FYMGiPYuZKmU4wXC. Most branches also run one shared block that sets
 * the tool strips, link labels and tk2EOLMZKjP from SrBElI9yn1x and aU2ElVxC6qe, and the finally
 * step calls Uy8EO7YvFDp(true) for one key whatever happens.
 */
namespace SolteTro.LR.Dialog
{
	using System;
	using System.ComponentModel;
	using System.IO;
	using System.Windows.Forms;
	using SolteTro.LR.DS;
	using SolteTro.LR.Net;

	public partial class Frm_MyContacts : Form
	{
		/// <summary>
		/// Completion handler for the worker; its signature matches RunWorkerCompletedEventArgs
		/// handlers. The first two guards sit outside the try, so returning there skips both the
		/// catch and the finally. Every return after them is inside the try, so the finally check
		/// on key 503748 still runs. A branch whose key test matches but whose inner checks fail
		/// leaves the form as it was, and so does a ffhElnNCP4v value that matches no key.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void NJKEOEkljrq(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			bool flag = default;
			// When XV3PgDMOKsVfexH7aBnj() is false, nothing on the form changes and Uy8EO7YvFDp is
			// not called.
			if (!XV3PgDMOKsVfexH7aBnj())
			{
				return;
			}
			// A true result from UxsIqGMGMrl6I90CxsvY(e) ends the handler here, before the try.
			flag = !UxsIqGMGMrl6I90CxsvY(e);
			if (!flag)
			{
				return;
			}
			try
			{
				flag = !UxsIqGMGMrl6I90CxsvY(e);
				if (!flag) return;
				// A non-null EyfA1SMGDAkOlCIw68Oc(e) takes priority over every key test. Its
				// converted form goes to dre4FYMGiPYuZKmU4wXC, and the handler returns without
				// running the shared reset block.
				flag = EyfA1SMGDAkOlCIw68Oc(e) != null;
				if (flag)
				{
					dre4FYMGiPYuZKmU4wXC(X9VCZ8Mr5j8efvFhckD8(EyfA1SMGDAkOlCIw68Oc(e)));
					return;
				}
				// The key-177762 branch is the only one that writes a file. Every other key is
				// tested in the else part, one after another, and the first match wins.
				flag = !EOlhngMCP0UdTyMS9605(ffhElnNCP4v, demEnWMOSQ3DSpA069Fu(177762));
				string[] values;
				string path;
				StreamWriter writer;
				string[] fonts;
				string baseDir, body, html;
				int remainder;
				string[] parts;
				bool state;
				if (!flag)
				{
					// Even with no value to export, the shared reset block still runs, after the
					// message from yJkpdbMGjnlW8nabCaNw() is shown.
					flag = !(IAwWUxMG714EIrwQEW6P(e) == null);
					if (!flag)
					{
						dre4FYMGiPYuZKmU4wXC(yJkpdbMGjnlW8nabCaNw());
						flag = SrBElI9yn1x <= 0;
						// This is the first copy of the shared reset block, and later copies
						// repeat it unchanged. slxEOryKw02 is set true only when SrBElI9yn1x is
						// above zero. ROGEl5PFSkZ and T0rElGwNhgy get aU2ElVxC6qe > 1, while
						// CFrElBCMV4H and vfSElagB0PS get SrBElI9yn1x > aU2ElVxC6qe. For example,
						// SrBElI9yn1x = 3 and aU2ElVxC6qe = 1 give false for the first pair and
						// true for the second.
						if (!flag) tXpVVuMCHtBY2RTBwRhi(slxEOryKw02, true); else tXpVVuMCHtBY2RTBwRhi(slxEOryKw02, false);
						ToolStripLinkLabel emptyPrevLabel = T0rElGwNhgy;
						// The assignment inside the argument stores the comparison in state, so
						// the second control of the pair gets the same value without comparing
						// again.
						tXpVVuMCHtBY2RTBwRhi(ROGEl5PFSkZ, state = aU2ElVxC6qe > 1);
						tXpVVuMCHtBY2RTBwRhi(emptyPrevLabel, state);
						ToolStripLinkLabel emptyNextLabel = vfSElagB0PS;
						tXpVVuMCHtBY2RTBwRhi(CFrElBCMV4H, state = SrBElI9yn1x > aU2ElVxC6qe);
						tXpVVuMCHtBY2RTBwRhi(emptyNextLabel, state);
						tXpVVuMCHtBY2RTBwRhi(NdGElFoyBCU, false);
						ToolStrip emptyToolStrip = p8dEOsXku2e;
						D9lqrgMGcTiQt6m54L7N(aUxEOO7mlLi, state = true);
						D9lqrgMGcTiQt6m54L7N(emptyToolStrip, state);
						// tk2EOLMZKjP is given 100 before JiWKuhMCyRIP3GrThBSW sets it false, and
						// PgvElLCBxyb returns to zero in between.
						GLbl8FMGNrAU4ZIE7neS(tk2EOLMZKjP, 100);
						PgvElLCBxyb = 0;
						JiWKuhMCyRIP3GrThBSW(tk2EOLMZKjP, false);
						SBJ1dDMCBv1fZyWoNtKP(BSPEOFmxT2O, wQkeDQMGnIVUSEadABHk());
						mv0UBIMG4jCZwAJdDema(B5AEw65QhC7, false);
						// The form itself gets false last, after its child controls have been set.
						DgAqPkMGEUwgh1UUXItC(this, false);
						return;
					}

					// The cast needs a string[] with at least four elements, because values[0] to
					// values[3] are read further down. A shorter array or another type throws, and
					// the catch reports it.
					values = (string[])IAwWUxMG714EIrwQEW6P(e);
					// The base path starts from Environment.SpecialFolder.Personal and adds the
					// key-74808 and key-74814 strings around Q69cthMGK4DO14xER31y().
					path = (string)vdsCPkMGojharyXp3IbG(cpFvMpMGYOaSVkbBANmK(Environment.SpecialFolder.Personal), demEnWMOSQ3DSpA069Fu(74808), Q69cthMGK4DO14xER31y(), demEnWMOSQ3DSpA069Fu(74814));
					// When tg4fJ8MGkTQxjMZeQpt5 reports false for the path, dPCZiLMGgsW4oIvouT6o
					// is called on it before anything else uses it. The same pair of calls repeats
					// for the deeper path below.
					flag = tg4fJ8MGkTQxjMZeQpt5(path);
					if (!flag)
					{
						dPCZiLMGgsW4oIvouT6o(path);
					}

					// LKfRiNMG28xve6AW0yLb works on the base path joined with the key-179166
					// string, before path is replaced by the deeper folder.
					LKfRiNMG28xve6AW0yLb(mIOolMMrSgmAsTAokWe0(path, demEnWMOSQ3DSpA069Fu(179166)));
					// The deeper folder joins the base path, KeN2lUMGZtCd4UlIEGON applied to
					// xoctY2MCpUQIuCtcBu1U(), and the key-74808 string again.
					path = (string)JTu3gpMr7aHfKcI1xKl0(path, KeN2lUMGZtCd4UlIEGON(xoctY2MCpUQIuCtcBu1U()), demEnWMOSQ3DSpA069Fu(74808));
					flag = tg4fJ8MGkTQxjMZeQpt5(path);
					if (!flag)
					{
						dPCZiLMGgsW4oIvouT6o(path);
					}

					// The final path adds the key-179166 string to the deeper folder. The writer
					// opens it, and XP1E71MGaaysZCKtHM0y receives it at the end.
					path = (string)mIOolMMrSgmAsTAokWe0(path, demEnWMOSQ3DSpA069Fu(179166));
					writer = (StreamWriter)P5mlT6MGv7XppiXw9iYY(path);
					// fonts holds the pieces of PublicData.fonts split on '|'. For example,
					// "a|b|c|d|e|f" gives six pieces, indices 0 to 5.
					fonts = (string[])kWgg8WMGlkb5B9MNrGg4(((PublicData)rikL2yMrrxyHsBxWUDhu()).fonts, new char[]{'|'});
					// The text is written only when fonts has more than five pieces, because the
					// assembly below reads fonts[0] to fonts[5]. With five or fewer pieces, the
					// writer is still closed and the path is still handed on, with nothing written
					// to it.
					flag = fonts.Length <= 5;
					if (!flag)
					{
						baseDir = (string)hmnlQPMGRig9YoNtPxFG();
						// tCJDDSMG9VtoeeKstvyF receives baseDir, the platform's directory
						// separator and the key-30166 string. The result is used twice in body and
						// in html.
						baseDir = (string)tCJDDSMG9VtoeeKstvyF(baseDir, Path.DirectorySeparatorChar.ToString(), demEnWMOSQ3DSpA069Fu(30166));
						// n7MG4JMGpcFTnGDAx1yU gets the template from ywnMKXMG0iOupIlll9HX() and
						// an array of eleven objects: a combined value, values[0..3], four
						// getters, then baseDir. The template sees them in that order, so
						// reordering the array changes the output.
						body = (string)n7MG4JMGpcFTnGDAx1yU(ywnMKXMG0iOupIlll9HX(), new object[]{hCOw9EMG3C8RrR3fq07J(qqyMoCMGSbuG5ABNABVU(), (object)mZC0RqMruufcwdQUFkyI(xoctY2MCpUQIuCtcBu1U())), values[0], values[1], values[2], values[3], wO3XHkMGebRWZc4M4OsL(), kXmaxTMGXUhs2afmBw4U(), uTdF63MGdw1hJhXIRFiX(), H2DP12MG8SrK3xvBSdmb(), baseDir});
						// ouZctrMGPIfUR0yI8BjQ takes the pieces in array order, so the order
						// decides the layout. The keyed strings alternate with getters, baseDir
						// twice, KnCgJcMGqnacld637PEm of jUuOlBMGAA0AZIqUL56H(this) for each
						// section, and fonts entries 4, 1, 0, 3, 3, 2, 2, 5. body comes just
						// before the closing key-164870 string.
						html = (string)ouZctrMGPIfUR0yI8BjQ(new string[]{(string)demEnWMOSQ3DSpA069Fu(13118), (string)gpo2VYMGVaEKo49iJWqP(), (string)demEnWMOSQ3DSpA069Fu(13678), (string)NBMyaUMGy8M8DutdoIcA(), (string)demEnWMOSQ3DSpA069Fu(179192), baseDir, (string)demEnWMOSQ3DSpA069Fu(180466), baseDir, (string)demEnWMOSQ3DSpA069Fu(180540), (string)KnCgJcMGqnacld637PEm(jUuOlBMGAA0AZIqUL56H(this)), (string)demEnWMOSQ3DSpA069Fu(95412), (string)KnCgJcMGqnacld637PEm(jUuOlBMGAA0AZIqUL56H(this)), (string)demEnWMOSQ3DSpA069Fu(181162), (string)KnCgJcMGqnacld637PEm(jUuOlBMGAA0AZIqUL56H(this)), (string)demEnWMOSQ3DSpA069Fu(95558), (string)KnCgJcMGqnacld637PEm(jUuOlBMGAA0AZIqUL56H(this)), (string)demEnWMOSQ3DSpA069Fu(95648), fonts[4], (string)demEnWMOSQ3DSpA069Fu(14626), (string)KnCgJcMGqnacld637PEm(jUuOlBMGAA0AZIqUL56H(this)), (string)demEnWMOSQ3DSpA069Fu(95648), fonts[1], (string)demEnWMOSQ3DSpA069Fu(14696), (string)KnCgJcMGqnacld637PEm(jUuOlBMGAA0AZIqUL56H(this)), (string)demEnWMOSQ3DSpA069Fu(95648), fonts[0], (string)demEnWMOSQ3DSpA069Fu(14758), (string)KnCgJcMGqnacld637PEm(jUuOlBMGAA0AZIqUL56H(this)), (string)demEnWMOSQ3DSpA069Fu(95648), fonts[3], (string)demEnWMOSQ3DSpA069Fu(14882), (string)KnCgJcMGqnacld637PEm(jUuOlBMGAA0AZIqUL56H(this)), (string)demEnWMOSQ3DSpA069Fu(14572), fonts[3], (string)demEnWMOSQ3DSpA069Fu(14824), (string)KnCgJcMGqnacld637PEm(jUuOlBMGAA0AZIqUL56H(this)), (string)demEnWMOSQ3DSpA069Fu(95648), fonts[2], (string)demEnWMOSQ3DSpA069Fu(14950), (string)KnCgJcMGqnacld637PEm(jUuOlBMGAA0AZIqUL56H(this)), (string)demEnWMOSQ3DSpA069Fu(14572), fonts[2], (string)demEnWMOSQ3DSpA069Fu(15010), (string)KnCgJcMGqnacld637PEm(jUuOlBMGAA0AZIqUL56H(this)), (string)demEnWMOSQ3DSpA069Fu(14572), fonts[5], (string)demEnWMOSQ3DSpA069Fu(181310), body, (string)demEnWMOSQ3DSpA069Fu(164870)});
						VVNJ4oMGFKe7YYt9AYo1(writer, html);
					}

					// The writer is closed before the reset block and before the path is passed to
					// XP1E71MGaaysZCKtHM0y, so that call sees the finished file.
					cKW7v8MGBWqu12OXv9LC(writer);
					flag = SrBElI9yn1x <= 0;
					if (!flag) tXpVVuMCHtBY2RTBwRhi(slxEOryKw02, true); else tXpVVuMCHtBY2RTBwRhi(slxEOryKw02, false);
					ToolStripLinkLabel exportPrevLabel = T0rElGwNhgy;
					tXpVVuMCHtBY2RTBwRhi(ROGEl5PFSkZ, state = aU2ElVxC6qe > 1);
					tXpVVuMCHtBY2RTBwRhi(exportPrevLabel, state);
					ToolStripLinkLabel exportNextLabel = vfSElagB0PS;
					tXpVVuMCHtBY2RTBwRhi(CFrElBCMV4H, state = SrBElI9yn1x > aU2ElVxC6qe);
					tXpVVuMCHtBY2RTBwRhi(exportNextLabel, state);
					tXpVVuMCHtBY2RTBwRhi(NdGElFoyBCU, false);
					ToolStrip exportToolStrip = p8dEOsXku2e;
					D9lqrgMGcTiQt6m54L7N(aUxEOO7mlLi, state = true);
					D9lqrgMGcTiQt6m54L7N(exportToolStrip, state);
					GLbl8FMGNrAU4ZIE7neS(tk2EOLMZKjP, 100);
					PgvElLCBxyb = 0;
					JiWKuhMCyRIP3GrThBSW(tk2EOLMZKjP, false);
					SBJ1dDMCBv1fZyWoNtKP(BSPEOFmxT2O, wQkeDQMGnIVUSEadABHk());
					mv0UBIMG4jCZwAJdDema(B5AEw65QhC7, false);
					DgAqPkMGEUwgh1UUXItC(this, false);
					XP1E71MGaaysZCKtHM0y(path);
				}
				else
				{
					// A null value here shows the kg7WECMGHcx2SlIS22V4() message and returns with
					// no reset block. Every key in this else part therefore needs a non-null
					// value.
					flag = !(IAwWUxMG714EIrwQEW6P(e) == null);
					if (!flag)
					{
						dre4FYMGiPYuZKmU4wXC(kg7WECMGHcx2SlIS22V4());
						return;
					}

					// Key 503748 is the same key the finally step tests. This branch only sets
					// BSPEOFmxT2O and leaves the other controls alone, and Uy8EO7YvFDp(true) then
					// runs in the finally.
					flag = !EOlhngMCP0UdTyMS9605(ffhElnNCP4v, demEnWMOSQ3DSpA069Fu(503748));
					if (!flag)
					{
						// The value is compared through its ToString(), so any type works. A match
						// with key 253304 chooses LHtbqDMGtFMgybJcvyAW(), and anything else
						// chooses PU23lhMGQBqEtHgolVBD().
						flag = !EOlhngMCP0UdTyMS9605(IAwWUxMG714EIrwQEW6P(e).ToString(), demEnWMOSQ3DSpA069Fu(253304));
						if (!flag)
						{
							SBJ1dDMCBv1fZyWoNtKP(BSPEOFmxT2O, LHtbqDMGtFMgybJcvyAW());
						}
						else
						{
							SBJ1dDMCBv1fZyWoNtKP(BSPEOFmxT2O, PU23lhMGQBqEtHgolVBD());
						}
					}
					else
					{
						flag = !EOlhngMCP0UdTyMS9605(ffhElnNCP4v, demEnWMOSQ3DSpA069Fu(114194));
						if (!flag)
						{
							// The runtime type must equal the resolved type exactly, so a subclass
							// fails the test. With a failed test nothing is loaded and no reset
							// runs. The cast that follows needs the value to be a MyContactsDS.
							flag = !((object)IAwWUxMG714EIrwQEW6P(e).GetType() == (object)wacGksMOZd2KUXaTbIUG(SeGfSxMO2erhfVeHs4YT(33555188)));
							if (!flag)
							{
								// SDhb7rMGIuxeHIv89SqT acts on faDEwZHPSQe before the new
								// MyContactsDS is handed to dG4nSKMG61QNY5Ie6iJB, and this order
								// is kept.
								SDhb7rMGIuxeHIv89SqT(faDEwZHPSQe);
								dG4nSKMG61QNY5Ie6iJB(faDEwZHPSQe, (MyContactsDS)IAwWUxMG714EIrwQEW6P(e));
								D9lqrgMGcTiQt6m54L7N(aUxEOO7mlLi, true);
								// iSXH8NMG5E28QsFPYgR6() runs after the data is loaded and before
								// krAElt3rVoR is divided.
								iSXH8NMG5E28QsFPYgR6();
								// This is a ceiling division of krAElt3rVoR by holElQgaaui. For
								// example, 23 and 10 give 2 remainder 3, and the increment raises
								// it to 3, while 20 and 10 stay at 2. A krAElt3rVoR of 0 gives 0,
								// so slxEOryKw02 is set false. A holElQgaaui of 0 throws
								// DivideByZeroException, which the catch reports.
								SrBElI9yn1x = System.Math.DivRem(krAElt3rVoR, holElQgaaui, out remainder);
								flag = remainder == 0;
								if (!flag) SrBElI9yn1x++;
								// The inner tCJDDSMG9VtoeeKstvyF call runs first and applies
								// krAElt3rVoR with the key-26524 string. The outer call then
								// applies SrBElI9yn1x with the key-26536 string, and the result
								// goes to wuUEOfw4jQJ.
								SBJ1dDMCBv1fZyWoNtKP(wuUEOfw4jQJ, tCJDDSMG9VtoeeKstvyF(tCJDDSMG9VtoeeKstvyF(YsdNm2MG1qHZVx71UGNY(), demEnWMOSQ3DSpA069Fu(26524), krAElt3rVoR.ToString()), demEnWMOSQ3DSpA069Fu(26536), SrBElI9yn1x.ToString()));
								flag = SrBElI9yn1x <= 0;
								if (!flag) tXpVVuMCHtBY2RTBwRhi(slxEOryKw02, true); else tXpVVuMCHtBY2RTBwRhi(slxEOryKw02, false);
								ToolStripLinkLabel prevLabel = T0rElGwNhgy;
								tXpVVuMCHtBY2RTBwRhi(ROGEl5PFSkZ, state = aU2ElVxC6qe > 1);
								tXpVVuMCHtBY2RTBwRhi(prevLabel, state);
								ToolStripLinkLabel nextLabel = vfSElagB0PS;
								tXpVVuMCHtBY2RTBwRhi(CFrElBCMV4H, state = SrBElI9yn1x > aU2ElVxC6qe);
								tXpVVuMCHtBY2RTBwRhi(nextLabel, state);
								tXpVVuMCHtBY2RTBwRhi(NdGElFoyBCU, false);
								ToolStrip toolStrip = p8dEOsXku2e;
								D9lqrgMGcTiQt6m54L7N(aUxEOO7mlLi, state = true);
								D9lqrgMGcTiQt6m54L7N(toolStrip, state);
								GLbl8FMGNrAU4ZIE7neS(tk2EOLMZKjP, 100);
								PgvElLCBxyb = 0;
								JiWKuhMCyRIP3GrThBSW(tk2EOLMZKjP, false);
								SBJ1dDMCBv1fZyWoNtKP(BSPEOFmxT2O, wQkeDQMGnIVUSEadABHk());
								mv0UBIMG4jCZwAJdDema(B5AEw65QhC7, false);
								DgAqPkMGEUwgh1UUXItC(this, false);
							}
						}
						else
						{
							flag = !EOlhngMCP0UdTyMS9605(ffhElnNCP4v, demEnWMOSQ3DSpA069Fu(503772));
							if (!flag)
							{
								// In both outcomes the reset block runs before
								// dre4FYMGiPYuZKmU4wXC. The key-253194 match chooses
								// YnMw81MGmcf0yxOMdpSF(), and any other value chooses
								// pxO5v8MGWYk8siIZkUcE().
								flag = !EOlhngMCP0UdTyMS9605(IAwWUxMG714EIrwQEW6P(e).ToString(), demEnWMOSQ3DSpA069Fu(253194));
								if (!flag)
								{
									flag = SrBElI9yn1x <= 0;
									if (!flag) tXpVVuMCHtBY2RTBwRhi(slxEOryKw02, true); else tXpVVuMCHtBY2RTBwRhi(slxEOryKw02, false);
									ToolStripLinkLabel prevLabel = T0rElGwNhgy;
									tXpVVuMCHtBY2RTBwRhi(ROGEl5PFSkZ, state = aU2ElVxC6qe > 1);
									tXpVVuMCHtBY2RTBwRhi(prevLabel, state);
									ToolStripLinkLabel nextLabel = vfSElagB0PS;
									tXpVVuMCHtBY2RTBwRhi(CFrElBCMV4H, state = SrBElI9yn1x > aU2ElVxC6qe);
									tXpVVuMCHtBY2RTBwRhi(nextLabel, state);
									tXpVVuMCHtBY2RTBwRhi(NdGElFoyBCU, false);
									ToolStrip toolStrip = p8dEOsXku2e;
									D9lqrgMGcTiQt6m54L7N(aUxEOO7mlLi, state = true);
									D9lqrgMGcTiQt6m54L7N(toolStrip, state);
									GLbl8FMGNrAU4ZIE7neS(tk2EOLMZKjP, 100);
									PgvElLCBxyb = 0;
									JiWKuhMCyRIP3GrThBSW(tk2EOLMZKjP, false);
									SBJ1dDMCBv1fZyWoNtKP(BSPEOFmxT2O, wQkeDQMGnIVUSEadABHk());
									mv0UBIMG4jCZwAJdDema(B5AEw65QhC7, false);
									DgAqPkMGEUwgh1UUXItC(this, false);
									dre4FYMGiPYuZKmU4wXC(YnMw81MGmcf0yxOMdpSF());
								}
								else
								{
									flag = SrBElI9yn1x <= 0;
									if (!flag) tXpVVuMCHtBY2RTBwRhi(slxEOryKw02, true); else tXpVVuMCHtBY2RTBwRhi(slxEOryKw02, false);
									ToolStripLinkLabel prevLabel = T0rElGwNhgy;
									tXpVVuMCHtBY2RTBwRhi(ROGEl5PFSkZ, state = aU2ElVxC6qe > 1);
									tXpVVuMCHtBY2RTBwRhi(prevLabel, state);
									ToolStripLinkLabel nextLabel = vfSElagB0PS;
									tXpVVuMCHtBY2RTBwRhi(CFrElBCMV4H, state = SrBElI9yn1x > aU2ElVxC6qe);
									tXpVVuMCHtBY2RTBwRhi(nextLabel, state);
									tXpVVuMCHtBY2RTBwRhi(NdGElFoyBCU, false);
									ToolStrip toolStrip = p8dEOsXku2e;
									D9lqrgMGcTiQt6m54L7N(aUxEOO7mlLi, state = true);
									D9lqrgMGcTiQt6m54L7N(toolStrip, state);
									GLbl8FMGNrAU4ZIE7neS(tk2EOLMZKjP, 100);
									PgvElLCBxyb = 0;
									JiWKuhMCyRIP3GrThBSW(tk2EOLMZKjP, false);
									SBJ1dDMCBv1fZyWoNtKP(BSPEOFmxT2O, wQkeDQMGnIVUSEadABHk());
									mv0UBIMG4jCZwAJdDema(B5AEw65QhC7, false);
									DgAqPkMGEUwgh1UUXItC(this, false);
									dre4FYMGiPYuZKmU4wXC(pxO5v8MGWYk8siIZkUcE());
								}
							}
							else
							{
								flag = !EOlhngMCP0UdTyMS9605(ffhElnNCP4v, demEnWMOSQ3DSpA069Fu(503798));
								if (!flag)
								{
									flag = SrBElI9yn1x <= 0;
									if (!flag) tXpVVuMCHtBY2RTBwRhi(slxEOryKw02, true); else tXpVVuMCHtBY2RTBwRhi(slxEOryKw02, false);
									ToolStripLinkLabel prevLabel = T0rElGwNhgy;
									tXpVVuMCHtBY2RTBwRhi(ROGEl5PFSkZ, state = aU2ElVxC6qe > 1);
									tXpVVuMCHtBY2RTBwRhi(prevLabel, state);
									ToolStripLinkLabel nextLabel = vfSElagB0PS;
									tXpVVuMCHtBY2RTBwRhi(CFrElBCMV4H, state = SrBElI9yn1x > aU2ElVxC6qe);
									tXpVVuMCHtBY2RTBwRhi(nextLabel, state);
									tXpVVuMCHtBY2RTBwRhi(NdGElFoyBCU, false);
									ToolStrip toolStrip = p8dEOsXku2e;
									D9lqrgMGcTiQt6m54L7N(aUxEOO7mlLi, state = true);
									D9lqrgMGcTiQt6m54L7N(toolStrip, state);
									GLbl8FMGNrAU4ZIE7neS(tk2EOLMZKjP, 100);
									PgvElLCBxyb = 0;
									JiWKuhMCyRIP3GrThBSW(tk2EOLMZKjP, false);
									SBJ1dDMCBv1fZyWoNtKP(BSPEOFmxT2O, wQkeDQMGnIVUSEadABHk());
									mv0UBIMG4jCZwAJdDema(B5AEw65QhC7, false);
									DgAqPkMGEUwgh1UUXItC(this, false);
									// From this branch on, each branch runs the reset block first
									// and then passes one of its getters to NuEU6jMGzQ8SYacGBDyZ,
									// chosen by the value's ToString().
									flag = !EOlhngMCP0UdTyMS9605(IAwWUxMG714EIrwQEW6P(e).ToString(), demEnWMOSQ3DSpA069Fu(189474));
									if (!flag)
									{
										NuEU6jMGzQ8SYacGBDyZ(this, N7tIwmMGUTXP52ov6reK());
									}
									else
									{
										NuEU6jMGzQ8SYacGBDyZ(this, pLB0cfMMwHvXHP8V3Ndf());
									}
								}
								else
								{
									flag = !EOlhngMCP0UdTyMS9605(ffhElnNCP4v, demEnWMOSQ3DSpA069Fu(190960));
									if (!flag)
									{
										flag = SrBElI9yn1x <= 0;
										if (!flag) tXpVVuMCHtBY2RTBwRhi(slxEOryKw02, true); else tXpVVuMCHtBY2RTBwRhi(slxEOryKw02, false);
										ToolStripLinkLabel prevLabel = T0rElGwNhgy;
										tXpVVuMCHtBY2RTBwRhi(ROGEl5PFSkZ, state = aU2ElVxC6qe > 1);
										tXpVVuMCHtBY2RTBwRhi(prevLabel, state);
										ToolStripLinkLabel nextLabel = vfSElagB0PS;
										tXpVVuMCHtBY2RTBwRhi(CFrElBCMV4H, state = SrBElI9yn1x > aU2ElVxC6qe);
										tXpVVuMCHtBY2RTBwRhi(nextLabel, state);
										tXpVVuMCHtBY2RTBwRhi(NdGElFoyBCU, false);
										ToolStrip toolStrip = p8dEOsXku2e;
										D9lqrgMGcTiQt6m54L7N(aUxEOO7mlLi, state = true);
										D9lqrgMGcTiQt6m54L7N(toolStrip, state);
										GLbl8FMGNrAU4ZIE7neS(tk2EOLMZKjP, 100);
										PgvElLCBxyb = 0;
										JiWKuhMCyRIP3GrThBSW(tk2EOLMZKjP, false);
										SBJ1dDMCBv1fZyWoNtKP(BSPEOFmxT2O, wQkeDQMGnIVUSEadABHk());
										mv0UBIMG4jCZwAJdDema(B5AEw65QhC7, false);
										DgAqPkMGEUwgh1UUXItC(this, false);
										// Keys 190960 and 191046 both test the value against key
										// 504364 but use different getter pairs. The same holds
										// for 190986 with 191078 against 504384, and for 191014
										// with 191112 against 504406 and 504474.
										flag = !EOlhngMCP0UdTyMS9605(IAwWUxMG714EIrwQEW6P(e).ToString(), demEnWMOSQ3DSpA069Fu(504364));
										if (!flag)
										{
											NuEU6jMGzQ8SYacGBDyZ(this, EXjayLMMsJ4p0WsZ3woQ());
										}
										else
										{
											NuEU6jMGzQ8SYacGBDyZ(this, JVVAyoMMh9oxf3MRWcld());
										}
									}
									else
									{
										flag = !EOlhngMCP0UdTyMS9605(ffhElnNCP4v, demEnWMOSQ3DSpA069Fu(190986));
										if (!flag)
										{
											flag = SrBElI9yn1x <= 0;
											if (!flag) tXpVVuMCHtBY2RTBwRhi(slxEOryKw02, true); else tXpVVuMCHtBY2RTBwRhi(slxEOryKw02, false);
											ToolStripLinkLabel prevLabel = T0rElGwNhgy;
											tXpVVuMCHtBY2RTBwRhi(ROGEl5PFSkZ, state = aU2ElVxC6qe > 1);
											tXpVVuMCHtBY2RTBwRhi(prevLabel, state);
											ToolStripLinkLabel nextLabel = vfSElagB0PS;
											tXpVVuMCHtBY2RTBwRhi(CFrElBCMV4H, state = SrBElI9yn1x > aU2ElVxC6qe);
											tXpVVuMCHtBY2RTBwRhi(nextLabel, state);
											tXpVVuMCHtBY2RTBwRhi(NdGElFoyBCU, false);
											ToolStrip toolStrip = p8dEOsXku2e;
											D9lqrgMGcTiQt6m54L7N(aUxEOO7mlLi, state = true);
											D9lqrgMGcTiQt6m54L7N(toolStrip, state);
											GLbl8FMGNrAU4ZIE7neS(tk2EOLMZKjP, 100);
											PgvElLCBxyb = 0;
											JiWKuhMCyRIP3GrThBSW(tk2EOLMZKjP, false);
											SBJ1dDMCBv1fZyWoNtKP(BSPEOFmxT2O, wQkeDQMGnIVUSEadABHk());
											mv0UBIMG4jCZwAJdDema(B5AEw65QhC7, false);
											DgAqPkMGEUwgh1UUXItC(this, false);
											flag = !EOlhngMCP0UdTyMS9605(IAwWUxMG714EIrwQEW6P(e).ToString(), demEnWMOSQ3DSpA069Fu(504384));
											if (!flag)
											{
												NuEU6jMGzQ8SYacGBDyZ(this, wtsOEcMMLV9SZsFoL7WH());
											}
											else
											{
												NuEU6jMGzQ8SYacGBDyZ(this, D2oaDLMMbDfEkSWfiblH());
											}
										}
										else
										{
											flag = !EOlhngMCP0UdTyMS9605(ffhElnNCP4v, demEnWMOSQ3DSpA069Fu(191014));
											if (!flag)
											{
												flag = SrBElI9yn1x <= 0;
												if (!flag) tXpVVuMCHtBY2RTBwRhi(slxEOryKw02, true); else tXpVVuMCHtBY2RTBwRhi(slxEOryKw02, false);
												ToolStripLinkLabel prevLabel = T0rElGwNhgy;
												tXpVVuMCHtBY2RTBwRhi(ROGEl5PFSkZ, state = aU2ElVxC6qe > 1);
												tXpVVuMCHtBY2RTBwRhi(prevLabel, state);
												ToolStripLinkLabel nextLabel = vfSElagB0PS;
												tXpVVuMCHtBY2RTBwRhi(CFrElBCMV4H, state = SrBElI9yn1x > aU2ElVxC6qe);
												tXpVVuMCHtBY2RTBwRhi(nextLabel, state);
												tXpVVuMCHtBY2RTBwRhi(NdGElFoyBCU, false);
												ToolStrip toolStrip = p8dEOsXku2e;
												D9lqrgMGcTiQt6m54L7N(aUxEOO7mlLi, state = true);
												D9lqrgMGcTiQt6m54L7N(toolStrip, state);
												GLbl8FMGNrAU4ZIE7neS(tk2EOLMZKjP, 100);
												PgvElLCBxyb = 0;
												JiWKuhMCyRIP3GrThBSW(tk2EOLMZKjP, false);
												SBJ1dDMCBv1fZyWoNtKP(BSPEOFmxT2O, wQkeDQMGnIVUSEadABHk());
												mv0UBIMG4jCZwAJdDema(B5AEw65QhC7, false);
												DgAqPkMGEUwgh1UUXItC(this, false);
												flag = !EOlhngMCP0UdTyMS9605(IAwWUxMG714EIrwQEW6P(e).ToString(), demEnWMOSQ3DSpA069Fu(504406));
												if (!flag)
												{
													NuEU6jMGzQ8SYacGBDyZ(this, fomC6YMMTQpKKcV1ZCsx());
												}
												else
												{
													// This branch picks among three getters: key 504406
													// first, then key 504474, with
													// taJDIiMMuPQkO7jN0NYR() for any other value.
													flag = !EOlhngMCP0UdTyMS9605(IAwWUxMG714EIrwQEW6P(e).ToString(), demEnWMOSQ3DSpA069Fu(504474));
													if (!flag)
													{
														NuEU6jMGzQ8SYacGBDyZ(this, IKkWlcMMJx6EXXHG6UDQ());
													}
													else
													{
														NuEU6jMGzQ8SYacGBDyZ(this, taJDIiMMuPQkO7jN0NYR());
													}
												}
											}
											else
											{
												flag = !EOlhngMCP0UdTyMS9605(ffhElnNCP4v, demEnWMOSQ3DSpA069Fu(191046));
												if (!flag)
												{
													flag = SrBElI9yn1x <= 0;
													if (!flag) tXpVVuMCHtBY2RTBwRhi(slxEOryKw02, true); else tXpVVuMCHtBY2RTBwRhi(slxEOryKw02, false);
													ToolStripLinkLabel prevLabel = T0rElGwNhgy;
													tXpVVuMCHtBY2RTBwRhi(ROGEl5PFSkZ, state = aU2ElVxC6qe > 1);
													tXpVVuMCHtBY2RTBwRhi(prevLabel, state);
													ToolStripLinkLabel nextLabel = vfSElagB0PS;
													tXpVVuMCHtBY2RTBwRhi(CFrElBCMV4H, state = SrBElI9yn1x > aU2ElVxC6qe);
													tXpVVuMCHtBY2RTBwRhi(nextLabel, state);
													tXpVVuMCHtBY2RTBwRhi(NdGElFoyBCU, false);
													ToolStrip toolStrip = p8dEOsXku2e;
													D9lqrgMGcTiQt6m54L7N(aUxEOO7mlLi, state = true);
													D9lqrgMGcTiQt6m54L7N(toolStrip, state);
													GLbl8FMGNrAU4ZIE7neS(tk2EOLMZKjP, 100);
													PgvElLCBxyb = 0;
													JiWKuhMCyRIP3GrThBSW(tk2EOLMZKjP, false);
													SBJ1dDMCBv1fZyWoNtKP(BSPEOFmxT2O, wQkeDQMGnIVUSEadABHk());
													mv0UBIMG4jCZwAJdDema(B5AEw65QhC7, false);
													DgAqPkMGEUwgh1UUXItC(this, false);
													flag = !EOlhngMCP0UdTyMS9605(IAwWUxMG714EIrwQEW6P(e).ToString(), demEnWMOSQ3DSpA069Fu(504364));
													if (!flag)
													{
														NuEU6jMGzQ8SYacGBDyZ(this, Ad3X71MMxrQBwFNPcIkt());
													}
													else
													{
														NuEU6jMGzQ8SYacGBDyZ(this, QwVpjmMMfMcipLC4FCto());
													}
												}
												else
												{
													flag = !EOlhngMCP0UdTyMS9605(ffhElnNCP4v, demEnWMOSQ3DSpA069Fu(191078));
													if (!flag)
													{
														flag = SrBElI9yn1x <= 0;
														if (!flag) tXpVVuMCHtBY2RTBwRhi(slxEOryKw02, true); else tXpVVuMCHtBY2RTBwRhi(slxEOryKw02, false);
														ToolStripLinkLabel prevLabel = T0rElGwNhgy;
														tXpVVuMCHtBY2RTBwRhi(ROGEl5PFSkZ, state = aU2ElVxC6qe > 1);
														tXpVVuMCHtBY2RTBwRhi(prevLabel, state);
														ToolStripLinkLabel nextLabel = vfSElagB0PS;
														tXpVVuMCHtBY2RTBwRhi(CFrElBCMV4H, state = SrBElI9yn1x > aU2ElVxC6qe);
														tXpVVuMCHtBY2RTBwRhi(nextLabel, state);
														tXpVVuMCHtBY2RTBwRhi(NdGElFoyBCU, false);
														ToolStrip toolStrip = p8dEOsXku2e;
														D9lqrgMGcTiQt6m54L7N(aUxEOO7mlLi, state = true);
														D9lqrgMGcTiQt6m54L7N(toolStrip, state);
														GLbl8FMGNrAU4ZIE7neS(tk2EOLMZKjP, 100);
														PgvElLCBxyb = 0;
														JiWKuhMCyRIP3GrThBSW(tk2EOLMZKjP, false);
														SBJ1dDMCBv1fZyWoNtKP(BSPEOFmxT2O, wQkeDQMGnIVUSEadABHk());
														mv0UBIMG4jCZwAJdDema(B5AEw65QhC7, false);
														DgAqPkMGEUwgh1UUXItC(this, false);
														flag = !EOlhngMCP0UdTyMS9605(IAwWUxMG714EIrwQEW6P(e).ToString(), demEnWMOSQ3DSpA069Fu(504384));
														if (!flag)
														{
															NuEU6jMGzQ8SYacGBDyZ(this, gy1FBoMMOVKX3okDTBCW());
														}
														else
														{
															NuEU6jMGzQ8SYacGBDyZ(this, ALtTSVMMCnwCrfQq8AAc());
														}
													}
													else
													{
														flag = !EOlhngMCP0UdTyMS9605(ffhElnNCP4v, demEnWMOSQ3DSpA069Fu(191112));
														if (!flag)
														{
															flag = SrBElI9yn1x <= 0;
															if (!flag) tXpVVuMCHtBY2RTBwRhi(slxEOryKw02, true); else tXpVVuMCHtBY2RTBwRhi(slxEOryKw02, false);
															ToolStripLinkLabel prevLabel = T0rElGwNhgy;
															tXpVVuMCHtBY2RTBwRhi(ROGEl5PFSkZ, state = aU2ElVxC6qe > 1);
															tXpVVuMCHtBY2RTBwRhi(prevLabel, state);
															ToolStripLinkLabel nextLabel = vfSElagB0PS;
															tXpVVuMCHtBY2RTBwRhi(CFrElBCMV4H, state = SrBElI9yn1x > aU2ElVxC6qe);
															tXpVVuMCHtBY2RTBwRhi(nextLabel, state);
															tXpVVuMCHtBY2RTBwRhi(NdGElFoyBCU, false);
															ToolStrip toolStrip = p8dEOsXku2e;
															D9lqrgMGcTiQt6m54L7N(aUxEOO7mlLi, state = true);
															D9lqrgMGcTiQt6m54L7N(toolStrip, state);
															GLbl8FMGNrAU4ZIE7neS(tk2EOLMZKjP, 100);
															PgvElLCBxyb = 0;
															JiWKuhMCyRIP3GrThBSW(tk2EOLMZKjP, false);
															SBJ1dDMCBv1fZyWoNtKP(BSPEOFmxT2O, wQkeDQMGnIVUSEadABHk());
															mv0UBIMG4jCZwAJdDema(B5AEw65QhC7, false);
															DgAqPkMGEUwgh1UUXItC(this, false);
															flag = !EOlhngMCP0UdTyMS9605(IAwWUxMG714EIrwQEW6P(e).ToString(), demEnWMOSQ3DSpA069Fu(504406));
															if (!flag)
															{
																NuEU6jMGzQ8SYacGBDyZ(this, eGNkRUMMrRqIvNjA6Bg0());
															}
															else
															{
																// This repeats the three-way choice for key 191112,
																// falling back to bEIjSaMMMAAxelPYABVo().
																flag = !EOlhngMCP0UdTyMS9605(IAwWUxMG714EIrwQEW6P(e).ToString(), demEnWMOSQ3DSpA069Fu(504474));
																if (!flag)
																{
																	NuEU6jMGzQ8SYacGBDyZ(this, FG0ZQaMMGdcVB2HmW0Rw());
																}
																else
																{
																	NuEU6jMGzQ8SYacGBDyZ(this, bEIjSaMMMAAxelPYABVo());
																}
															}
														}
														else
														{
															flag = !EOlhngMCP0UdTyMS9605(ffhElnNCP4v, demEnWMOSQ3DSpA069Fu(504174));
															if (!flag)
															{
																// Only an exact string[] is read by its first
																// element, and any other type gets the
																// VoDQWLMMiUGi3K0olWhm() fallback. In this branch
																// the reset block runs after the getter's result is
																// passed on, not before.
																flag = !((object)IAwWUxMG714EIrwQEW6P(e).GetType() == (object)wacGksMOZd2KUXaTbIUG(typeof(string[]).TypeHandle));
																if (!flag)
																{
																	parts = (string[])IAwWUxMG714EIrwQEW6P(e);
																	// An empty array throws on parts[0], and the catch
																	// then reports it. The reset block is skipped in
																	// that case.
																	flag = !EOlhngMCP0UdTyMS9605(parts[0], demEnWMOSQ3DSpA069Fu(26176));
																	if (!flag)
																	{
																		NuEU6jMGzQ8SYacGBDyZ(this, orjRnfMMDakg8teJpGv8());
																	}
																	else
																	{
																		flag = !EOlhngMCP0UdTyMS9605(parts[0], demEnWMOSQ3DSpA069Fu(504216));
																		if (!flag)
																		{
																			// For the key-504216 case, parts[1] is used only
																			// when the array has exactly two elements. For
																			// example, a two-element array passes its second
																			// element, while a one- or three-element array gets
																			// the fallback getter.
																			NuEU6jMGzQ8SYacGBDyZ(this, parts.Length == 2 ? parts[1] : VoDQWLMMiUGi3K0olWhm());
																		}
																		else
																		{
																			NuEU6jMGzQ8SYacGBDyZ(this, VoDQWLMMiUGi3K0olWhm());
																		}
																	}
																}
																else
																{
																	NuEU6jMGzQ8SYacGBDyZ(this, VoDQWLMMiUGi3K0olWhm());
																}

																flag = SrBElI9yn1x <= 0;
																if (!flag) tXpVVuMCHtBY2RTBwRhi(slxEOryKw02, true); else tXpVVuMCHtBY2RTBwRhi(slxEOryKw02, false);
																ToolStripLinkLabel prevLabel = T0rElGwNhgy;
																tXpVVuMCHtBY2RTBwRhi(ROGEl5PFSkZ, state = aU2ElVxC6qe > 1);
																tXpVVuMCHtBY2RTBwRhi(prevLabel, state);
																ToolStripLinkLabel nextLabel = vfSElagB0PS;
																tXpVVuMCHtBY2RTBwRhi(CFrElBCMV4H, state = SrBElI9yn1x > aU2ElVxC6qe);
																tXpVVuMCHtBY2RTBwRhi(nextLabel, state);
																tXpVVuMCHtBY2RTBwRhi(NdGElFoyBCU, false);
																ToolStrip toolStrip = p8dEOsXku2e;
																D9lqrgMGcTiQt6m54L7N(aUxEOO7mlLi, state = true);
																D9lqrgMGcTiQt6m54L7N(toolStrip, state);
																GLbl8FMGNrAU4ZIE7neS(tk2EOLMZKjP, 100);
																PgvElLCBxyb = 0;
																JiWKuhMCyRIP3GrThBSW(tk2EOLMZKjP, false);
																SBJ1dDMCBv1fZyWoNtKP(BSPEOFmxT2O, wQkeDQMGnIVUSEadABHk());
																mv0UBIMG4jCZwAJdDema(B5AEw65QhC7, false);
																DgAqPkMGEUwgh1UUXItC(this, false);
															}
															else
															{
																flag = !EOlhngMCP0UdTyMS9605(ffhElnNCP4v, demEnWMOSQ3DSpA069Fu(504292));
																if (!flag)
																{
																	flag = SrBElI9yn1x <= 0;
																	if (!flag) tXpVVuMCHtBY2RTBwRhi(slxEOryKw02, true); else tXpVVuMCHtBY2RTBwRhi(slxEOryKw02, false);
																	ToolStripLinkLabel prevLabel = T0rElGwNhgy;
																	tXpVVuMCHtBY2RTBwRhi(ROGEl5PFSkZ, state = aU2ElVxC6qe > 1);
																	tXpVVuMCHtBY2RTBwRhi(prevLabel, state);
																	ToolStripLinkLabel nextLabel = vfSElagB0PS;
																	tXpVVuMCHtBY2RTBwRhi(CFrElBCMV4H, state = SrBElI9yn1x > aU2ElVxC6qe);
																	tXpVVuMCHtBY2RTBwRhi(nextLabel, state);
																	tXpVVuMCHtBY2RTBwRhi(NdGElFoyBCU, false);
																	ToolStrip toolStrip = p8dEOsXku2e;
																	D9lqrgMGcTiQt6m54L7N(aUxEOO7mlLi, state = true);
																	D9lqrgMGcTiQt6m54L7N(toolStrip, state);
																	GLbl8FMGNrAU4ZIE7neS(tk2EOLMZKjP, 100);
																	PgvElLCBxyb = 0;
																	JiWKuhMCyRIP3GrThBSW(tk2EOLMZKjP, false);
																	SBJ1dDMCBv1fZyWoNtKP(BSPEOFmxT2O, wQkeDQMGnIVUSEadABHk());
																	mv0UBIMG4jCZwAJdDema(B5AEw65QhC7, false);
																	DgAqPkMGEUwgh1UUXItC(this, false);
																	// The last key, 504292, chooses
																	// XsAbjRMM7Vo9Or1DWuxv() on a key-504510 match and
																	// rj8x0xMMjPtocD5dABZ9() otherwise. When ffhElnNCP4v
																	// matches none of the keys, the handler does nothing
																	// more.
																	flag = !EOlhngMCP0UdTyMS9605(IAwWUxMG714EIrwQEW6P(e).ToString(), demEnWMOSQ3DSpA069Fu(504510));
																	if (!flag)
																	{
																		NuEU6jMGzQ8SYacGBDyZ(this, XsAbjRMM7Vo9Or1DWuxv());
																	}
																	else
																	{
																		NuEU6jMGzQ8SYacGBDyZ(this, rj8x0xMMjPtocD5dABZ9());
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				// Any exception raised inside the try, including failed casts and out-of-range
				// indexes, goes to Vksth8Mr1pE74p5iTlAI. It receives the key-504528 string joined
				// with ex.ToString() by the same two-string helper used for the paths.
				Vksth8Mr1pE74p5iTlAI(mIOolMMrSgmAsTAokWe0(demEnWMOSQ3DSpA069Fu(504528), ex.ToString()));
			}
			finally
			{
				// The finally step runs after each return inside the try and after any caught
				// exception. It calls Uy8EO7YvFDp(true) only for key 503748.
				flag = !EOlhngMCP0UdTyMS9605(ffhElnNCP4v, demEnWMOSQ3DSpA069Fu(503748));
				if (!flag)
				{
					Uy8EO7YvFDp(true);
				}
			}
		}
	}
}
