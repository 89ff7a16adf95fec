/*
 * Reads one contact's six fields from an SQLite database, builds two strings whose shape depends
 * on the current rights value, reacts to a selected row by updating the mail strips and link
 * labels, and prepares a SendEmail form. Every literal comes from GetText by number. ContactInfo
 * is static and uses only its argument and the database. The instance methods share the form's
 * controls, such as aUxEOO7mlLi, which both the mail loop and CommitGridEdit use. BuildScopedQuery
 * and BuildScopeFilter apply the same two-part test, so changing one test without the other makes
 * the two strings disagree.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using SolteTro.LiveReception.LiveServer.Live;
using SolteTro.LR;
using SolteTro.LR.Assembly;
using SolteTro.LR.Properties;
using SolteTro.LR.Tools;
using SetOperator1;
using TlHaFL9yCg577vljxk9;

namespace SolteTro.LR.Dialog
{
	public partial class Frm_MyContacts : Form
	{
		/// <summary>
		/// The integer id selects the text, and the result is cast to string.
		/// </summary>
		private static string GetText(int id)
		{
			return (string)HO6sNE9JCEjPYwromIO.aL5MLndW48D(id);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string[] ContactInfo(string cid)
		{
			// dbPath is read before the try, so an exception here skips the catch that logs and
			// returns null.
			string dbPath = (string)OxkXxbMil885nMVKqSYm(true);
			try
			{
				dMiwcEMiRIm43yFvgRBO();
				using (SQLiteConnection conn = new SQLiteConnection((string)D0TxdoMMoVoNtenuEtaP(dbPath)))
				{
					// The six slots stay null when no row is read, so a caller can tell a missing
					// contact (six nulls) from a failure (null).
					string[] array = new string[6];
					qmf3wAMMkbg1iUbQveWr(conn);
					using (SQLiteTransaction transaction = (SQLiteTransaction)XM0321MMpdGZUihwpj33(conn))
					{
						using (SQLiteCommand com = new SQLiteCommand(conn))
						{
							SQLiteParameter cardid1 = new SQLiteParameter(GetText(443860), DbType.String);
							// The parameter is added to the command before its value is set. cid
							// is bound as a parameter and never pasted into the command text.
							HK8nHYMMeKEs28uvQV1p(EAC2nvMM32UcwCcFINbH(com), cardid1);
							using (SQLiteCommand com2 = new SQLiteCommand(conn))
							{
								gw7d3AMMXm8W8XK9OHIb(cardid1, cid);
								vgPPkHMMgyog8bhjieNJ(com, GetText(514684));
								using (SQLiteDataReader reader = (SQLiteDataReader)vrMl9vMM2qr4RIaXDppZ(com))
								{
									// Only when k17IHOMMv86fDpVaqL2B returns true are columns 0 to
									// 5 copied, so just one row is used, and the query must return
									// at least six columns.
									if (k17IHOMMv86fDpVaqL2B(reader))
									{
										for (int j = 0; j < 6; j++)
										{
											array[j] = JpV3I6MM6GjPt9eZaO3d(reader, j).ToString();
										}
									}
								}
							}
						}
						// The commit runs only after the reader has been disposed. The return
						// comes after it, so the array goes back only once the commit has
						// succeeded.
						dQ5YAqMMBKkmBgS5i2bk(transaction);
						return array;
					}
				}
			}
			catch (Exception ex)
			{
				// Any failure in opening, reading or committing is reported as text and turned
				// into a null result. The finally step runs either way.
				Vksth8Mr1pE74p5iTlAI(ex.ToString());
				return null;
			}
			finally
			{
				ntkSGbMi96nU9A1t5yvJ();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string BuildScopedQuery(string condition)
		{
			string text = "";
			operatorkind rights = (operatorkind)((PublicData)rikL2yMrrxyHsBxWUDhu()).quanxianint;
			// Both parts must hold: Ob5hhXMi01JWLPut6HWa returns 0 for k2, and bit k26 is clear in
			// rights. Only then is the extra value from PeypZNMD7WMBGpliJBe2 placed between the
			// template and condition.
			if (Ob5hhXMi01JWLPut6HWa(operatorkind.k2) == 0L && (rights & operatorkind.k26) == 0)
			{
				text = (string)vdsCPkMGojharyXp3IbG(GetText(515378), PeypZNMD7WMBGpliJBe2(xoctY2MCpUQIuCtcBu1U()), GetText(86480), condition);
			}
			else
			{
				// Otherwise condition is simply appended to a fixed prefix, with no extra value.
				text = (string)mIOolMMrSgmAsTAokWe0(GetText(514870), condition);
			}
			return text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string BuildScopeFilter()
		{
			string text = "";
			operatorkind rights = (operatorkind)((PublicData)rikL2yMrrxyHsBxWUDhu()).quanxianint;
			// This is the same test as in BuildScopedQuery, with the same extra value but no
			// condition argument.
			if (Ob5hhXMi01JWLPut6HWa(operatorkind.k2) == 0L && (rights & operatorkind.k26) == 0)
			{
				text = (string)JTu3gpMr7aHfKcI1xKl0(GetText(516024), PeypZNMD7WMBGpliJBe2(xoctY2MCpUQIuCtcBu1U()), GetText(86480));
			}
			else
			{
				text = GetText(515910);
			}
			return text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LoadSelectedContacts(object sender, EventArgs e)
		{
			// Nothing happens while YcdsNNMMnmbMenYley8p reports true for kFdEw9mbWmP, or when no
			// current item exists.
			if (YcdsNNMMnmbMenYley8p(kFdEw9mbWmP))
			{
				return;
			}
			object current = E9P1tqMDr2th2rN69Mtp(KwTEw7REdTG);
			if (current == null)
			{
				return;
			}
			DataRowView drv = (DataRowView)current;
			GLbl8FMGNrAU4ZIE7neS(tk2EOLMZKjP, 0);
			JiWKuhMCyRIP3GrThBSW(tk2EOLMZKjP, true);
			mv0UBIMG4jCZwAJdDema(B5AEw65QhC7, true);
			SBJ1dDMCBv1fZyWoNtKP(BSPEOFmxT2O, cM8ELkMiSaghrbFvkLbD());
			ToolStripLinkLabel tSLDeptMails = T0rElGwNhgy;
			ToolStripLinkLabel tSLPublicMails = ROGEl5PFSkZ;
			ToolStripLinkLabel tSLSelectedMails = vfSElagB0PS;
			ToolStripLinkLabel tSLSelectEmails = CFrElBCMV4H;
			ToolStripLinkLabel tSLSendEmail = NdGElFoyBCU;
			ToolStrip p8dEOsXku2e2 = p8dEOsXku2e;
			bool value;
			// The chained assignments keep value true throughout, so both strips and all five link
			// labels receive true.
			D9lqrgMGcTiQt6m54L7N(aUxEOO7mlLi, value = true);
			D9lqrgMGcTiQt6m54L7N(p8dEOsXku2e2, value = value);
			tXpVVuMCHtBY2RTBwRhi(tSLSendEmail, value = value);
			tXpVVuMCHtBY2RTBwRhi(tSLSelectEmails, value = value);
			tXpVVuMCHtBY2RTBwRhi(tSLSelectedMails, value = value);
			tXpVVuMCHtBY2RTBwRhi(tSLPublicMails, value = value);
			tXpVVuMCHtBY2RTBwRhi(tSLDeptMails, value);
			ffhElnNCP4v = GetText(177762);
			// Two fields of the selected row, read by two column keys, are passed on as a
			// two-element array.
			Ew68XWMMYrxMBO7C9PSw(kFdEw9mbWmP, new string[2]
			{
				GMumbrMry6VlLhxOZbMq(sP1BWIMDnFOnMZ2RMlQV(drv), GetText(25964)).ToString(),
				GMumbrMry6VlLhxOZbMq(sP1BWIMDnFOnMZ2RMlQV(drv), GetText(33538)).ToString()
			});
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SendEmail_Click(object sender, EventArgs e)
		{
			SendEmailToSelected();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SendEmailToSelected()
		{
			try
			{
				string text = "";
				// The row count is read again on each loop pass. Rows are skipped when column
				// 175420 is empty, when u13t6WMid953vb0O08rk rejects column 500248, or when
				// w8PGSPMi8Dk4K7lyjUak rejects the converted value.
				if (s53G2GMi38qELrmfJmhL(dGMpMAMirOxI3PKj8Gm0(aUxEOO7mlLi)) > 0)
				{
					for (int i = 0; i < s53G2GMi38qELrmfJmhL(dGMpMAMirOxI3PKj8Gm0(aUxEOO7mlLi)); i++)
					{
						if (NMaZkuMiX18apCIC7nac(R4DiHfMis6hapmZWSTbs(R66tYWMieGuT90EBxaRS(J03qrtMiMsPvyuML96sm(GcqSkRMiGYo27L8CjlVo(dGMpMAMirOxI3PKj8Gm0(aUxEOO7mlLi), i)), GetText(175420))).ToString(), string.Empty))
						{
							continue;
						}
						if (!u13t6WMid953vb0O08rk(R4DiHfMis6hapmZWSTbs(R66tYWMieGuT90EBxaRS(J03qrtMiMsPvyuML96sm(GcqSkRMiGYo27L8CjlVo(dGMpMAMirOxI3PKj8Gm0(aUxEOO7mlLi), i)), GetText(500248)))))
						{
							continue;
						}
						if (!w8PGSPMi8Dk4K7lyjUak(LChbFBMMPRWci5rJmf16(R4DiHfMis6hapmZWSTbs(R66tYWMieGuT90EBxaRS(J03qrtMiMsPvyuML96sm(GcqSkRMiGYo27L8CjlVo(dGMpMAMirOxI3PKj8Gm0(aUxEOO7mlLi), i)), GetText(175420))).ToString())))
						{
							continue;
						}
						// Each kept value is appended with a GetText(123994) separator after it,
						// so the text ends with that separator.
						text = (string)JTu3gpMr7aHfKcI1xKl0(text, R4DiHfMis6hapmZWSTbs(R66tYWMieGuT90EBxaRS(J03qrtMiMsPvyuML96sm(GcqSkRMiGYo27L8CjlVo(dGMpMAMirOxI3PKj8Gm0(aUxEOO7mlLi), i)), GetText(175420))).ToString(), GetText(123994));
					}
				}
				SendEmail sendEmail = new SendEmail();
				string[] array = (string[])kWgg8WMGlkb5B9MNrGg4(((PublicData)rikL2yMrrxyHsBxWUDhu()).fonts, new char[1]
				{
					'|'
				});
				// Later code reads array[4], so five or fewer parts reset fonts to a default and
				// split it again. For example, "a|b|c|d|e" gives five parts and triggers the
				// reset.
				if (array.Length <= 5)
				{
					((PublicData)rikL2yMrrxyHsBxWUDhu()).fonts = GetText(68908);
					array = (string[])kWgg8WMGlkb5B9MNrGg4(((PublicData)rikL2yMrrxyHsBxWUDhu()).fonts, new char[1]
					{
						'|'
					});
				}
				// Twenty-one pieces are joined into htmlEdit21. The same KnCgJcMGqnacld637PEm
				// value is repeated, and fonts parts 0, 4, 0 and 2 are placed between them.
				LALevJMipdk5ZvLb23yL(sendEmail.htmlEdit21, ouZctrMGPIfUR0yI8BjQ(new string[]
				{
					GetText(181396),
					(string)KnCgJcMGqnacld637PEm(jUuOlBMGAA0AZIqUL56H(this)),
					GetText(15066),
					array[0],
					GetText(177290),
					(string)KnCgJcMGqnacld637PEm(jUuOlBMGAA0AZIqUL56H(this)),
					GetText(181162),
					(string)KnCgJcMGqnacld637PEm(jUuOlBMGAA0AZIqUL56H(this)),
					GetText(95558),
					(string)KnCgJcMGqnacld637PEm(jUuOlBMGAA0AZIqUL56H(this)),
					GetText(95648),
					array[4],
					GetText(14696),
					(string)KnCgJcMGqnacld637PEm(jUuOlBMGAA0AZIqUL56H(this)),
					GetText(95648),
					array[0],
					GetText(14824),
					(string)KnCgJcMGqnacld637PEm(jUuOlBMGAA0AZIqUL56H(this)),
					GetText(95648),
					array[2],
					GetText(151880)
				}));
				ervvvnMiVAjwbHQGayJJ();
				cBpMiOMiyQVliXY9eTgb(sendEmail, GetText(516164));
				JhTyXjMDiDjOGmteSAAX(sendEmail);
				wZ7FJkMiAHrNIietwCDK(sendEmail);
			}
			catch (Exception ex)
			{
				// A failure is reported with a GetText(516278) prefix.
				Vksth8Mr1pE74p5iTlAI(mIOolMMrSgmAsTAokWe0(GetText(516278), ex.ToString()));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ContactsGrid_Event(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshState()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CommitGridEdit(object sender, EventArgs e)
		{
			// The Commit error context is passed for aUxEOO7mlLi.
			GqMFatMiqN8J529XKa0J(aUxEOO7mlLi, DataGridViewDataErrorContexts.Commit);
		}
	}
}
