/*
 * Handles a background worker's completion for the SetDistribute form and sets field and control
 * state from the outcome. YRtE6Ku5Kj4 resets shared fields first, then branches on values read
 * from the completion arguments. A non-null value from A2OykMC9WkWmHLEBPmSh, or a null value from
 * TwURX0C0wWnUJPIiWY8o, ends with a message. A value whose type matches a looked-up type is cast
 * to MemoryStream, loaded into YtdEqaNk9C6 and used to fill GlkE6zJeR55 and the option controls,
 * and string values choose other messages. Several branches call mr8E6Y14YSi, and jKyE6eGWH5a
 * resets labels and edit states from zt2EqiiOpyI, rpWEqvxwk5C and CwREqfIvYjH.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using C1.Win.C1FlexGrid;
using System.Data;
using WMPLib;
using C1.C1Zip;

namespace SolteTro.LR.Dialog
{
	public partial class SetDistribute : System.Windows.Forms.Form
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void YRtE6Ku5Kj4(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			// This check returns before any field is reset; the identical check after the resets
			// returns only once that state has been cleared.
			if (QR6vrXC91VVAuKeHiuFC(e))
				return;
			try
			{
				// These resets run before every branch, so they hold on each outcome, including
				// the early returns that follow.
				wa6fl9C9TdqYIQ4isa0u(irpEqCbfnoe, YhvXSlC9LsiNnqetWDBr());
				W9wCHQC9NKsYH6QGuwEK(O5KEqcLxv5e, 100);
				f2PEqpMQXa2 = 0d;
				brj6sCC9YYhXHShE8mnQ(O5KEqcLxv5e, false);
				rq4B4sC9EulDH6wIJx5u(o30EqMsTFy3, rGwQhTC9m10CrPgCV2Bm());
				JdfesMC9K1Fidgj9murp(oMjEq8cjbB0, false);
				if (QR6vrXC91VVAuKeHiuFC(e))
					return;
				if (A2OykMC9WkWmHLEBPmSh(e) != null)
				{
					CmwaJqC9zo6NTVryT9Wf(TgWiAEC9Ua8DJbWxx05C(A2OykMC9WkWmHLEBPmSh(e)));
					return;
				}
				if (TwURX0C0wWnUJPIiWY8o(e) == null)
				{
					CmwaJqC9zo6NTVryT9Wf(EcS8g3C0shAkEMedukHC());
					return;
				}
				// The value is cast to MemoryStream on the next line, so this type test must pass
				// first, or the cast would throw into the catch below.
				if (TwURX0C0wWnUJPIiWY8o(e).GetType() == r2CAmcCRxyCX5FenY3Du(mH8YNGCRu9a68rO4hFFH(16777439)))
				{
					sq4HRlC0hwSc73f78ePv(YtdEqaNk9C6);
					System.IO.MemoryStream stream = (System.IO.MemoryStream)TwURX0C0wWnUJPIiWY8o(e);
					// The stream is loaded into YtdEqaNk9C6 before it is passed to
					// xm246qC0bVdSAna44ETu, and the rows are read only after b71LhdC0TRvKHRrujImK
					// runs on the loaded data.
					apaBD0C0LKBHsBC6Pi5w(YtdEqaNk9C6, stream);
					xm246qC0bVdSAna44ETu(stream);
					b71LhdC0TRvKHRrujImK(YtdEqaNk9C6);
					System.Data.DataRow[] rows = (System.Data.DataRow[])RGRoStC0uHESN5Ghleqg(WIekO7C0JGG1xxUBnTaL(YtdEqaNk9C6), "", QTXClQCRrOZwwwkecSlo(193166));
					// The collection on GlkE6zJeR55 is cleared first, so each completion rebuilds
					// it with one entry per returned row, in the rows' order.
					oyQs41C0fj7wUgc4OWBX(cYDxauC0xPMfsdyyOPSI(GlkE6zJeR55));
					for (int rowIndex = 0; rowIndex < rows.Length; rowIndex++)
					{
						System.Data.DataRow row = rows[rowIndex];
						TaNNy2C0C0AEmaXM73lE(cYDxauC0xPMfsdyyOPSI(GlkE6zJeR55), BtnCkOC0OHPv9DppDgti(row, QTXClQCRrOZwwwkecSlo(20844)));
					}
					// Index 0 is passed only when at least one row was added; with no rows this
					// call is skipped.
					if (g27POYC0rF8jjfrg7VIv(cYDxauC0xPMfsdyyOPSI(GlkE6zJeR55)) > 0)
						pj49KyC0GXR6SOcipcQT(GlkE6zJeR55, 0);
					if (!CwREqfIvYjH)
						hql3m6C9ibhxqYJmuehl(pCmxsvC9OHTkxEw8q1Hb(a93Eq7VaFmi), SvKEqFUqwZd);
					if (zt2EqiiOpyI)
					{
						oyQs41C0fj7wUgc4OWBX(mScrbGC0M1x0PHftqU10(CnvEqhrW2SS));
						if (((PublicData)caDVEvC92sy7jI1ruspp()).colorkinds0 != null)
						{
							string selectedColors = PFZ6M8C0DMyTDlaQbuHo(hUsEqrwnbvD, QTXClQCRrOZwwwkecSlo(425252)).ToString();
							if (cyxWMJC0iq1ldmKnf9Be(selectedColors))
								selectedColors = (string)QTXClQCRrOZwwwkecSlo(26760);
							// colorNames is indexed by the number parsed from each colorkinds0
							// entry, and colorkinds1 must be at least as long as colorkinds0.
							string[] colorNames = (string[])GrRlAnC0jKEsQ8fvPBLO(bx5MBVC07lQyED0HkXii(), new char[] { '|' });
							for (int colorNo = 0; colorNo < ((PublicData)caDVEvC92sy7jI1ruspp()).colorkinds0.Length; colorNo++)
							{
								// Entries for which cyxWMJC0iq1ldmKnf9Be returns true are skipped,
								// and an index beyond colorNames is not added.
								if (cyxWMJC0iq1ldmKnf9Be(((PublicData)caDVEvC92sy7jI1ruspp()).colorkinds0[colorNo]))
									continue;
								int colorIndex = RJ5qyTC0cXIxZRyCOsYW(((PublicData)caDVEvC92sy7jI1ruspp()).colorkinds0[colorNo]);
								// The label comes from colorNames when the matching colorkinds1
								// entry fails the same test, otherwise from that entry. The flag
								// is true unless searching selectedColors for the code wrapped in
								// the delimiter string on both sides returns -1.
								if (colorNames.Length > colorIndex)
									WC4kcFC04PpCB9hhdwRT(mScrbGC0M1x0PHftqU10(CnvEqhrW2SS), cyxWMJC0iq1ldmKnf9Be(((PublicData)caDVEvC92sy7jI1ruspp()).colorkinds1[colorNo]) ? colorNames[colorIndex] : DGnxWoC9aIQV19xsm47y(((PublicData)caDVEvC92sy7jI1ruspp()).colorkinds1[colorNo]), !(sVHKtHC0nwfEao271woX(selectedColors, cJg3ltC0Nk02eSLM9T4i(QTXClQCRrOZwwwkecSlo(26760), ((PublicData)caDVEvC92sy7jI1ruspp()).colorkinds0[colorNo], QTXClQCRrOZwwwkecSlo(26760))) == -1));
							}
						}
						aDVYeBCRMehRf9m3xYJx(A4XE63dgB70, Wd5S2JC9D7EyDQfq5qT3(PFZ6M8C0DMyTDlaQbuHo(hUsEqrwnbvD, QTXClQCRrOZwwwkecSlo(425196)).ToString(), QTXClQCRrOZwwwkecSlo(16558)));
						aDVYeBCRMehRf9m3xYJx(cd2E6iYsBiq, BBQDJpC0EgJE4w0HdJcL(PFZ6M8C0DMyTDlaQbuHo(hUsEqrwnbvD, QTXClQCRrOZwwwkecSlo(425196)).ToString(), QTXClQCRrOZwwwkecSlo(16558)));
						bool optionChecked = Wd5S2JC9D7EyDQfq5qT3(PFZ6M8C0DMyTDlaQbuHo(hUsEqrwnbvD, QTXClQCRrOZwwwkecSlo(425314)).ToString(), QTXClQCRrOZwwwkecSlo(16558));
						xQc7INCRpx66yp7Xdv0L(vHLEquAn10b, optionChecked);
						xQc7INCRpx66yp7Xdv0L(Y87Eq1kCuoD, optionChecked);
						xQc7INCRpx66yp7Xdv0L(y10EqBwJf7F, Wd5S2JC9D7EyDQfq5qT3(PFZ6M8C0DMyTDlaQbuHo(hUsEqrwnbvD, QTXClQCRrOZwwwkecSlo(425372)).ToString(), QTXClQCRrOZwwwkecSlo(16558)));
					}
					// This runs whatever zt2EqiiOpyI is, so vHLEquAn10b and Y87Eq1kCuoD get this
					// value in both modes.
					bool isChecked = Wd5S2JC9D7EyDQfq5qT3(PFZ6M8C0DMyTDlaQbuHo(hUsEqrwnbvD, QTXClQCRrOZwwwkecSlo(425314)).ToString(), QTXClQCRrOZwwwkecSlo(16558));
					xQc7INCRpx66yp7Xdv0L(vHLEquAn10b, isChecked);
					xQc7INCRpx66yp7Xdv0L(Y87Eq1kCuoD, isChecked);
					BjRhOVC97bcGWlwWWdXr(JEqEqIa59dB, true);
					BjRhOVC97bcGWlwWWdXr(a93Eq7VaFmi, true);
					BjRhOVC97bcGWlwWWdXr(kYoEqTcdhDj, true);
					mr8E6Y14YSi();
				}
				else if (Wd5S2JC9D7EyDQfq5qT3(TwURX0C0wWnUJPIiWY8o(e).ToString(), QTXClQCRrOZwwwkecSlo(114454)))
				{
					CmwaJqC9zo6NTVryT9Wf(gt1esUC0Y8YbapOW2ZOk());
				}
				else if (Wd5S2JC9D7EyDQfq5qT3(TwURX0C0wWnUJPIiWY8o(e).ToString(), QTXClQCRrOZwwwkecSlo(24586)))
				{
					BjRhOVC97bcGWlwWWdXr(JEqEqIa59dB, true);
					BjRhOVC97bcGWlwWWdXr(a93Eq7VaFmi, true);
					BjRhOVC97bcGWlwWWdXr(kYoEqTcdhDj, true);
					mr8E6Y14YSi();
					CmwaJqC9zo6NTVryT9Wf(wDWxXlC0K4eAG6TOYpZM());
				}
				else
				{
					// Only this path re-enables all three controls and calls mr8E6Y14YSi;
					// otherwise only JEqEqIa59dB is enabled again before the message is shown.
					if (Wd5S2JC9D7EyDQfq5qT3(t47Eq3F6Nv2, QTXClQCRrOZwwwkecSlo(25884)))
					{
						BjRhOVC97bcGWlwWWdXr(JEqEqIa59dB, true);
						BjRhOVC97bcGWlwWWdXr(a93Eq7VaFmi, true);
						BjRhOVC97bcGWlwWWdXr(kYoEqTcdhDj, true);
						mr8E6Y14YSi();
					}
					else
					{
						BjRhOVC97bcGWlwWWdXr(JEqEqIa59dB, true);
					}
					vrVgDCC96GhshGktJbqW(TwURX0C0wWnUJPIiWY8o(e).ToString());
					CmwaJqC9zo6NTVryT9Wf(EcS8g3C0shAkEMedukHC());
				}
			}
			catch (System.Exception ex)
			{
				// The exception is caught here and its full text is reported, so it does not
				// escape the completion handler.
				vrVgDCC96GhshGktJbqW(jNW0uSC9I3sKk9L0R1nd(QTXClQCRrOZwwwkecSlo(425460), ex.ToString()));
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void mr8E6Y14YSi()
		{
			// QjcEqqxK3mf ends enabled only with full rights, or with k32 set and k18 clear. For
			// example, without full rights, k32 alone enables it and k18 with k32 disables it.
			bool hasFullRights = !(w1eUnfC0oB4EdD1YrVWZ(SetOperatorFrm.operatorkind.k2) == 0L);
			SetOperatorFrm.operatorkind rights = (SetOperatorFrm.operatorkind)((PublicData)caDVEvC92sy7jI1ruspp()).quanxianint;
			if (!hasFullRights && (rights & SetOperatorFrm.operatorkind.k18) != 0)
			{
				BjRhOVC97bcGWlwWWdXr(QjcEqqxK3mf, false);
				return;
			}
			if (!hasFullRights && (rights & SetOperatorFrm.operatorkind.k32) == 0)
				BjRhOVC97bcGWlwWWdXr(QjcEqqxK3mf, false);
			else
				BjRhOVC97bcGWlwWWdXr(QjcEqqxK3mf, true);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void v0yE6yH0lXJ(object sender, System.EventArgs e)
		{
			// Forwards the event to zP3E6d2VUIi.
			zP3E6d2VUIi();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void jKyE6eGWH5a()
		{
			// KayEqeBKAWM must be set first, because AXtEqLPDhLQ is derived from it further down.
			wa6fl9C9TdqYIQ4isa0u(KayEqeBKAWM, XK6tjHC0klmWGQge4CEb());
			wa6fl9C9TdqYIQ4isa0u(s83EqJqamHq, "");
			if (zt2EqiiOpyI)
			{
				string labelText = (string)XK6tjHC0klmWGQge4CEb();
				wa6fl9C9TdqYIQ4isa0u(hNCEqYwwqa1, labelText);
				wa6fl9C9TdqYIQ4isa0u(h3KEqdErYxw, labelText);
				FVlCwfC0gRW23OVZNCjm(GI5EqP0aew3, false);
				FVlCwfC0gRW23OVZNCjm(RKqEqx6bhAp, false);
				FVlCwfC0gRW23OVZNCjm(N1wEqylr2rP, false);
				wa6fl9C9TdqYIQ4isa0u(SlCEqKQ3QNH, "");
				wa6fl9C9TdqYIQ4isa0u(QeGEqmwJMdv, "");
				wa6fl9C9TdqYIQ4isa0u(zjpE6rwi4k7, "");
				wa6fl9C9TdqYIQ4isa0u(VgtE6p5yWXw, "");
				JHV6VaCR00SV1u7cmvDm(a93Eq7VaFmi, 3);
			}
			// The three controls are editable when either zt2EqiiOpyI or rpWEqvxwk5C is true.
			bool allowEdit = zt2EqiiOpyI || rpWEqvxwk5C;
			Kx1SoyC9fgJAUIKQudAM(Ta9EqWq0kPn, allowEdit);
			Kx1SoyC9fgJAUIKQudAM(oRUEqOQWw2g, allowEdit);
			Kx1SoyC9fgJAUIKQudAM(tMWEqwUhViZ, allowEdit);
			if (CwREqfIvYjH)
			{
				wa6fl9C9TdqYIQ4isa0u(AXtEqLPDhLQ, gt1djQC02iMIa98bseOo(KayEqeBKAWM));
				FVlCwfC0gRW23OVZNCjm(SvKEqFUqwZd, false);
				wa6fl9C9TdqYIQ4isa0u(vLCEqbl1LBd, "");
			}
			xQc7INCRpx66yp7Xdv0L(ujtEqt6Xcal, false);
		}
	}
}
