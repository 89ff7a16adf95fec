/*
 * Runs on a BackgroundWorker thread: it sends the values in the worker's string-array argument to
 * a server through a Zoos_Http.wwHttp client, then copies the server's reply into the shared
 * PublicData object, the settings object and fields of this form. Inside a loop it builds one
 * request per pass, retries once after a failed request, and may switch the server address and
 * come back. The reply arrives in one of two forms, chosen by the field j2sqEuZLLdK: key|value
 * text lines, or keyed response values plus a byte stream. Either path may refresh two cached
 * files under the Personal folder and append rows to PublicData.CannDS. The outcome string always
 * goes into the event's result, including when an exception is caught.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
	public partial class Login : Form
	{
		/// <summary>
		/// DoWork handler. loginArgs must hold at least six strings, because indexes 0 to 5 are
		/// read on every pass; index 6 and index 7 are read only when the array is long enough. A
		/// shorter array throws inside the try block, and the catch turns that exception into the
		/// result. The method leaves through one of several returns: on cancellation, on a request
		/// failure, at the end of the text-reply branch, or after the loop ends. Each exit sets the
		/// result first, except the cancellation exits, which call f0dR0KJMhK0Wdl0syleq(e, true)
		/// instead.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ODIqSV30SW6(object sender, DoWorkEventArgs e)
		{
			// Runs before the try block, so an exception here, such as CultureInfo rejecting an
			// unknown culture name, is not caught or reported by this method's catch.
			X92NQVJG66LBehrnm5P3(Y0NxieJGQ1321kJ43Hah(), new CultureInfo((string)M0TSotJGIC59fbO3kyj9(rETlU3JGiQDsHXU4kodK(FWC4gVJroAiA31w0EgEG()))));
			// The worker argument is cast straight to string[]. Any other argument type throws
			// InvalidCastException, and because this line is outside the try, this method does not
			// catch it.
			string[] loginArgs = (string[])QSfID3JG5YDxIXwJd8DL(e);
			// Declared outside the try so the finally block can still reach it. Every path that
			// closes it early sets it back to null, so it is never closed twice.
			StreamReader reader = null;
			try
			{
				string sitePrefix = (string)cyBvgZJrdjWI7sVGADBL(loginArgs[2], 0, 3);
				Zoos_Http.wwHttp wwHttp = new Zoos_Http.wwHttp();
				// The client gets its two settings once, before the loop, so every retry reuses
				// the same configured wwHttp instance and every value set on it earlier.
				P94OrUJG1Dvuh3ZxYcoC(wwHttp, 2);
				yj4vD9JGmJm6fvg6r229(wwHttp, true);
				// retries counts failed requests. The first failure triggers one more pass with a
				// reset server address, and the second failure ends the method with an error
				// message.
				int retries = 0;
				string result = null;
				string siteKey = null;
				while (true)
				{
					if (retries > 0)
					{
						// Sent only from the second pass on, with an empty value, so the server
						// can tell a retried request from a first attempt.
						DrFkcZJGWNeuZk4O5qtM(wwHttp, DJD3XfJCcMs8732PrC1T(29992), "");
					}
					DrFkcZJGWNeuZk4O5qtM(wwHttp, DJD3XfJCcMs8732PrC1T(177812), strState);
					string query = (string)w2TrNKJrpDo8tmAidpxM(DJD3XfJCcMs8732PrC1T(194266), DXbb2sJGUH4ENqUM78Kf(loginArgs[0]));
					query = (string)W0iwIuJGKEU9AdYWoWBI(query, DJD3XfJCcMs8732PrC1T(69456), DXbb2sJGUH4ENqUM78Kf(loginArgs[4]));
					DrFkcZJGWNeuZk4O5qtM(wwHttp, DJD3XfJCcMs8732PrC1T(20844), loginArgs[0]);
					// Exactly one of the two keys carries a value on each pass. When loginArgs[1]
					// compares equal to the stored settings value (comparison result 0), it is
					// sent unchanged and the second key is blank. Otherwise the second key carries
					// a value computed from loginArgs[1] and sitePrefix, and the first key is
					// blank.
					if (BUjRAfJGzNKythxoMU5F(loginArgs[1], NRg5IlJr3UY1MjGdpuyg(FWC4gVJroAiA31w0EgEG())) == 0)
					{
						DrFkcZJGWNeuZk4O5qtM(wwHttp, DJD3XfJCcMs8732PrC1T(194282), loginArgs[1]);
						DrFkcZJGWNeuZk4O5qtM(wwHttp, DJD3XfJCcMs8732PrC1T(194292), "");
					}
					else
					{
						DrFkcZJGWNeuZk4O5qtM(wwHttp, DJD3XfJCcMs8732PrC1T(194292), SymnuSJGVRubVK7ADfcq(loginArgs[1], sitePrefix));
						DrFkcZJGWNeuZk4O5qtM(wwHttp, DJD3XfJCcMs8732PrC1T(194282), "");
					}
					// loginArgs[2], loginArgs[3] and loginArgs[4] are always sent. loginArgs[5] is
					// added only when it differs from "", checked below.
					DrFkcZJGWNeuZk4O5qtM(wwHttp, DJD3XfJCcMs8732PrC1T(25964), loginArgs[2]);
					DrFkcZJGWNeuZk4O5qtM(wwHttp, DJD3XfJCcMs8732PrC1T(194338), loginArgs[3]);
					DrFkcZJGWNeuZk4O5qtM(wwHttp, DJD3XfJCcMs8732PrC1T(33538), loginArgs[4]);
					DrFkcZJGWNeuZk4O5qtM(wwHttp, DJD3XfJCcMs8732PrC1T(25820), yapEq2JGoiV5LiRddK3B(rETlU3JGiQDsHXU4kodK(FWC4gVJroAiA31w0EgEG())));
					if (iLcgWoJG7POEUXKkv25g(loginArgs[5], ""))
					{
						DrFkcZJGWNeuZk4O5qtM(wwHttp, DJD3XfJCcMs8732PrC1T(26016), loginArgs[5]);
					}
					((PublicData)DCvEhKJGsyt4t6WYeEY0()).sn = "";
					// The length check comes before the index, so a six-element argument array
					// skips this step instead of throwing.
					if (loginArgs.Length > 6 && iLcgWoJG7POEUXKkv25g(loginArgs[6], ""))
					{
						((PublicData)DCvEhKJGsyt4t6WYeEY0()).sn = loginArgs[6];
						DrFkcZJGWNeuZk4O5qtM(wwHttp, DJD3XfJCcMs8732PrC1T(18568), loginArgs[6]);
					}
					if (loginArgs.Length > 7)
					{
						DrFkcZJGWNeuZk4O5qtM(wwHttp, DJD3XfJCcMs8732PrC1T(194358), loginArgs[7]);
					}
					// The flag records whether the DeEqEHBOQxM value was added to this request. It
					// is reset before the check so that a pass without that value never keeps true
					// from an earlier pass.
					hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.mDeEjiJQnLP = false;
					if (!REiqENJremEVWZgoR1rG(DeEqEHBOQxM))
					{
						DrFkcZJGWNeuZk4O5qtM(wwHttp, DJD3XfJCcMs8732PrC1T(194366), DeEqEHBOQxM);
						DrFkcZJGWNeuZk4O5qtM(wwHttp, DJD3XfJCcMs8732PrC1T(194312), uXGqE4Jr9xm);
						hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.mDeEjiJQnLP = true;
					}
					// Mj6EjRDd8Hp is recomputed from the settings value and u6qEjwQ81f2. The
					// result is sent only when it passes the same emptiness check used for
					// DeEqEHBOQxM.
					if (!REiqENJremEVWZgoR1rG(yxqy7gJMwmktJyLIoSy6(FWC4gVJroAiA31w0EgEG())))
					{
						hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.Mj6EjRDd8Hp = jKRxfhJr8dZJgw9oyjfq(yxqy7gJMwmktJyLIoSy6(FWC4gVJroAiA31w0EgEG()), hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.u6qEjwQ81f2);
						if (!REiqENJremEVWZgoR1rG(hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.Mj6EjRDd8Hp))
						{
							DrFkcZJGWNeuZk4O5qtM(wwHttp, DJD3XfJCcMs8732PrC1T(194382), hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.Mj6EjRDd8Hp);
						}
					}
					BackgroundWorker backgroundWorker = sender as BackgroundWorker;
					if (WVnLh0JMsOtme8wD0V7u(backgroundWorker))
					{
						f0dR0KJMhK0Wdl0syleq(e, true);
						return;
					}
					if (REiqENJremEVWZgoR1rG(((PublicData)DCvEhKJGsyt4t6WYeEY0()).serverurl))
					{
						((PublicData)DCvEhKJGsyt4t6WYeEY0()).serverurl = (string)PhCCO8JGGhpwTfd6l353(loginArgs[2]);
						// value is taken from loginArgs[2] starting at 3. It feeds the two address
						// forms built at the lines below.
						string value = (string)m7xFR6JMLoiPHq4serVs(loginArgs[2], 3);
						if (lTrAZMJMbDEDFLVoXEI4(((PublicData)DCvEhKJGsyt4t6WYeEY0()).serverurl, DJD3XfJCcMs8732PrC1T(29174), StringComparison.OrdinalIgnoreCase) == -1)
						{
							// The checks run in order: first a case-insensitive match of the whole
							// loginArgs[2] against one constant, then a match of value against
							// another constant. Whichever matches first decides the address, and
							// the last branch is the fallback.
							if (Xr0Rn5JMTfOrkYP1Xy2W(loginArgs[2], DJD3XfJCcMs8732PrC1T(194390), true) == 0)
							{
								((PublicData)DCvEhKJGsyt4t6WYeEY0()).serverurl = (string)DJD3XfJCcMs8732PrC1T(194416);
							}
							else if (Xr0Rn5JMTfOrkYP1Xy2W(value, DJD3XfJCcMs8732PrC1T(194488), true) == 0)
							{
								((PublicData)DCvEhKJGsyt4t6WYeEY0()).serverurl = (string)W0iwIuJGKEU9AdYWoWBI(DJD3XfJCcMs8732PrC1T(29140), value, DJD3XfJCcMs8732PrC1T(194498));
							}
							else
							{
								((PublicData)DCvEhKJGsyt4t6WYeEY0()).serverurl = (string)W0iwIuJGKEU9AdYWoWBI(DJD3XfJCcMs8732PrC1T(29140), value, DJD3XfJCcMs8732PrC1T(194552));
							}
						}
					}
					reader = (StreamReader)m86EDVJMJfr8u8AhDjPM(wwHttp, SrrI53JrqE3okWIpDntZ(((PublicData)DCvEhKJGsyt4t6WYeEY0()).serverurl, DJD3XfJCcMs8732PrC1T(194588), j2sqEuZLLdK, query));
					if (UyTOx1JMuPyWj4Eg9ti7(wwHttp))
					{
						// j2sqEuZLLdK is switched only when the client's error text contains one
						// constant and serverurl does not contain another. The next pass then uses
						// the new value both in the address and in the choice of reply branch.
						if (rTecBDJGCDlojb7BdZfT(A1Jg1JJMxrnychclJi3c(wwHttp), DJD3XfJCcMs8732PrC1T(194598)) > -1 && rTecBDJGCDlojb7BdZfT(((PublicData)DCvEhKJGsyt4t6WYeEY0()).serverurl, DJD3XfJCcMs8732PrC1T(194608)) == -1)
						{
							j2sqEuZLLdK = (string)DJD3XfJCcMs8732PrC1T(194642);
						}
						retries++;
						if (retries == 1)
						{
							((PublicData)DCvEhKJGsyt4t6WYeEY0()).serverurl = (string)PhCCO8JGGhpwTfd6l353(loginArgs[2]);
							continue;
						}
						// The error text is always the client's error text followed by a message.
						// Which of two messages is used depends on the settings value matching a
						// constant and on a settings check.
						if (z7YUDoJrgQDtij0yRRqB(rETlU3JGiQDsHXU4kodK(FWC4gVJroAiA31w0EgEG()), DJD3XfJCcMs8732PrC1T(63752)) && ygqBysJMfq4L3X0LP92q(FWC4gVJroAiA31w0EgEG()))
						{
							LMMn0tJMCqKphSVWsbyI(e, w2TrNKJrpDo8tmAidpxM(A1Jg1JJMxrnychclJi3c(wwHttp), J4pTdIJMOnStCKnXAmhf()));
							return;
						}
						LMMn0tJMCqKphSVWsbyI(e, w2TrNKJrpDo8tmAidpxM(A1Jg1JJMxrnychclJi3c(wwHttp), P0KsaXJMrOLyMBr6lusU()));
						return;
					}
					// result is cleared before the reply is read, so a value from an earlier pass
					// cannot be mistaken for this pass's outcome.
					result = null;
					// siteKey is derived from the first characters of loginArgs[2], using the
					// arguments 0 and 3. It names both cached files, so each site keeps its own
					// pair.
					siteKey = (string)X3nRwwJMMEKLouC764oX(OIGpskJMGWk57pWZXVDn(loginArgs[2], 0, 3));
					if (BUjRAfJGzNKythxoMU5F(j2sqEuZLLdK, DJD3XfJCcMs8732PrC1T(193970)) == 0)
					{
						long contentLength = Eq5cB4JMiTmfmlpROjpt(HnwMvnJMD0FSKSbPrwUq(wwHttp));
						Hashtable hashtable = new Hashtable();
						if (reader != null)
						{
							char separator = '|';
							string line;
							// Each line is split on '|'. Only the first two parts are used, so
							// "a|b|c" stores key a with a value made from b, and a line without
							// '|' is skipped. When a key repeats, the first occurrence wins,
							// because a key is added only when the check for it is false.
							while ((line = (string)X0L4XhJMn64i6pjpQbgm(reader)) != null)
							{
								if (WVnLh0JMsOtme8wD0V7u(backgroundWorker))
								{
									f0dR0KJMhK0Wdl0syleq(e, true);
									return;
								}
								string[] pair = (string[])qk4E4YJM7fKfFTUDRSGA(line, new char[] { separator });
								if (pair.Length >= 2 && !nvsLBQJMjRUrg3KBTHTP(hashtable, pair[0]))
								{
									nwL0hxJMNflkXtBls5YH(hashtable, pair[0], GgMtx5JMciA6K3N844y5(pair[1]));
								}
							}
							// Worked example: three parsed keys and a reported length of 0 or less
							// set the H6xEjfPYden flag. A reply with a positive length, or no
							// usable lines, leaves it unchanged.
							if (Gje3fRJM42llsyYSTtOn(hashtable) > 0 && contentLength <= 0L)
							{
								hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.H6xEjfPYden = true;
							}
							// The reader is closed here and set to null, so the finally block does
							// not close it again.
							Bv6y4rJMERnjwBENNL1p(reader);
							reader = null;
						}
						else
						{
							// With no reader, both cached files for this siteKey and settings
							// value are removed when present. If serverurl differs from the
							// derived default, it is reset and the whole request is repeated.
							string folder = (string)SrrI53JrqE3okWIpDntZ(zjHCHAJryMUTI6K6KM9m(Environment.SpecialFolder.Personal), DJD3XfJCcMs8732PrC1T(74808), srw2pqJrA1ZsKr7qW0K2(), DJD3XfJCcMs8732PrC1T(194668));
							string firstFile = (string)gcKZ46JGk6YWcmk5jQ01(new string[] { folder, siteKey, (string)DJD3XfJCcMs8732PrC1T(194694), (string)rETlU3JGiQDsHXU4kodK(FWC4gVJroAiA31w0EgEG()), (string)DJD3XfJCcMs8732PrC1T(194710) });
							string secondFile = (string)gcKZ46JGk6YWcmk5jQ01(new string[] { folder, siteKey, (string)DJD3XfJCcMs8732PrC1T(194722), (string)rETlU3JGiQDsHXU4kodK(FWC4gVJroAiA31w0EgEG()), (string)DJD3XfJCcMs8732PrC1T(194710) });
							if (kI44PxJGgH5AFkudLCDr(firstFile))
							{
								RjAPSDJGZ20w5iwMeOix(firstFile);
							}
							if (kI44PxJGgH5AFkudLCDr(secondFile))
							{
								RjAPSDJGZ20w5iwMeOix(secondFile);
							}
							if (iLcgWoJG7POEUXKkv25g(((PublicData)DCvEhKJGsyt4t6WYeEY0()).serverurl, PhCCO8JGGhpwTfd6l353(loginArgs[2])))
							{
								((PublicData)DCvEhKJGsyt4t6WYeEY0()).serverurl = (string)PhCCO8JGGhpwTfd6l353(loginArgs[2]);
								continue;
							}
						}
						result = YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(18746)) as string;
						YJYqE1BG5Je = YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(26016)) as string;
						if (!REiqENJremEVWZgoR1rG(YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(194738)) as string))
						{
							((PublicData)DCvEhKJGsyt4t6WYeEY0()).admin_mobile = YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(194738)) as string;
						}
						if (BUjRAfJGzNKythxoMU5F(result, DJD3XfJCcMs8732PrC1T(12220)) == 0)
						{
							hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.s89EjOlGh2N = ic88HVJMKlVRQTYg9v8Y(YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(194746)) as string);
							string colors0 = YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(194754)) as string;
							string colors1 = YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(194778)) as string;
							// The two colour lists are replaced only as a pair. If either value is
							// missing, both keep their earlier contents.
							if (!REiqENJremEVWZgoR1rG(colors0) && !REiqENJremEVWZgoR1rG(colors1))
							{
								((PublicData)DCvEhKJGsyt4t6WYeEY0()).colorkinds0 = (string[])qk4E4YJM7fKfFTUDRSGA(colors0, new char[] { '|' });
								((PublicData)DCvEhKJGsyt4t6WYeEY0()).colorkinds1 = (string[])qk4E4YJM7fKfFTUDRSGA(colors1, new char[] { '|' });
							}
							Ih9GedJMoQlaPEM4lcm2(FWC4gVJroAiA31w0EgEG(), YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(19402)) as string);
							((PublicData)DCvEhKJGsyt4t6WYeEY0()).fonts = YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(194802)) as string;
							// The font string must split into at least six '|' parts, because
							// index 5 is overwritten next. With five or fewer parts, the constant
							// fallback is split instead.
							string[] fontParts = (string[])qk4E4YJM7fKfFTUDRSGA(((PublicData)DCvEhKJGsyt4t6WYeEY0()).fonts, new char[] { '|' });
							if (fontParts.Length <= 5)
							{
								((PublicData)DCvEhKJGsyt4t6WYeEY0()).fonts = (string)DJD3XfJCcMs8732PrC1T(68908);
								fontParts = (string[])qk4E4YJM7fKfFTUDRSGA(((PublicData)DCvEhKJGsyt4t6WYeEY0()).fonts, new char[] { '|' });
							}
							fontParts[5] = (string)DJD3XfJCcMs8732PrC1T(194816);
							((PublicData)DCvEhKJGsyt4t6WYeEY0()).fonts = (string)gcKZ46JGk6YWcmk5jQ01(new string[] { fontParts[0], (string)DJD3XfJCcMs8732PrC1T(26760), fontParts[1], (string)DJD3XfJCcMs8732PrC1T(26760), fontParts[2], (string)DJD3XfJCcMs8732PrC1T(26760), fontParts[3], (string)DJD3XfJCcMs8732PrC1T(26760), fontParts[4], (string)DJD3XfJCcMs8732PrC1T(26760), fontParts[5] });
							((PublicData)DCvEhKJGsyt4t6WYeEY0()).serverkinds = YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(194836)) as string;
							string maxSize = YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(185716)) as string;
							if (!REiqENJremEVWZgoR1rG(maxSize))
							{
								((PublicData)DCvEhKJGsyt4t6WYeEY0()).uploadfilemaxsize = EFk68KJMkcDOgkwnK1Do(maxSize);
							}
							((PublicData)DCvEhKJGsyt4t6WYeEY0()).quanxianint = rxXof1JMgYp6HGwX8BbJ(YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(185310)));
							((PublicData)DCvEhKJGsyt4t6WYeEY0()).tel_id = YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(190590)) as string;
							((PublicData)DCvEhKJGsyt4t6WYeEY0()).robotname = YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(194860)) as string;
							((PublicData)DCvEhKJGsyt4t6WYeEY0()).dingdan_url = YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(194882)) as string;
							// Passed to Jtl6NgJM2cHsBi2RxrLN only when present, so a missing key
							// leaves that earlier state alone.
							string extra = YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(194908)) as string;
							if (!REiqENJremEVWZgoR1rG(extra))
							{
								Jtl6NgJM2cHsBi2RxrLN(DCvEhKJGsyt4t6WYeEY0(), extra);
							}
							string domains = YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(194926)) as string;
							if (!REiqENJremEVWZgoR1rG(domains))
							{
								((PublicData)DCvEhKJGsyt4t6WYeEY0()).ownerdomains = (string[])PGnUnxJMZWx569W34ZIU(domains, new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
							}
							((PublicData)DCvEhKJGsyt4t6WYeEY0()).yuyue_server = (string)GgMtx5JMciA6K3N844y5(YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(194934)) as string);
							((PublicData)DCvEhKJGsyt4t6WYeEY0()).briladoruser = !REiqENJremEVWZgoR1rG(YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(194942)) as string) && BUjRAfJGzNKythxoMU5F(YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(194942)) as string, DJD3XfJCcMs8732PrC1T(16558)) == 0;
							if (BUjRAfJGzNKythxoMU5F(s0vsNkJr94s5hMvyOfPk(FWC4gVJroAiA31w0EgEG()), DJD3XfJCcMs8732PrC1T(194950)) == 0 || BUjRAfJGzNKythxoMU5F(s0vsNkJr94s5hMvyOfPk(FWC4gVJroAiA31w0EgEG()), DJD3XfJCcMs8732PrC1T(194976)) == 0)
							{
								((PublicData)DCvEhKJGsyt4t6WYeEY0()).briladoruser = true;
							}
							GLVeglJMvLcvX0hf7Qjx(DCvEhKJGsyt4t6WYeEY0(), GgMtx5JMciA6K3N844y5(YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(195002)) as string));
							if (!REiqENJremEVWZgoR1rG(ydOKBhJMlitXhJnRJnKd(DCvEhKJGsyt4t6WYeEY0())))
							{
								string[] eidParts = (string[])qk4E4YJM7fKfFTUDRSGA(ydOKBhJMlitXhJnRJnKd(DCvEhKJGsyt4t6WYeEY0()), new char[] { ',' });
								if (eidParts.Length > 1)
								{
									KnhTkQJMRkcakH64mnDT(DCvEhKJGsyt4t6WYeEY0(), 1);
									GLVeglJMvLcvX0hf7Qjx(DCvEhKJGsyt4t6WYeEY0(), eidParts[0]);
									KYJManage.eid = eidParts[1];
								}
							}
							if (!REiqENJremEVWZgoR1rG(YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(195010)) as string))
							{
								// Empty pieces are removed before counting, so "a||b" still gives
								// exactly two parts and triggers the three calls. A value with one
								// part or three parts is ignored.
								string[] accountParts = (string[])PGnUnxJMZWx569W34ZIU(YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(195010)) as string, new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
								if (accountParts.Length == 2)
								{
									LeudBVJM9WhDf3vIGYwn(DCvEhKJGsyt4t6WYeEY0(), accountParts[0]);
									fNeta1JM0fd26VXO8gvN(DCvEhKJGsyt4t6WYeEY0(), accountParts[1]);
									CyFfjMJMS5TEOTMjoEig(DCvEhKJGsyt4t6WYeEY0());
								}
							}
							if (!REiqENJremEVWZgoR1rG(YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(195020)) as string))
							{
								((PublicData)DCvEhKJGsyt4t6WYeEY0()).expired = new DateTime(rxXof1JMgYp6HGwX8BbJ(YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(195020)) as string));
							}
							if (!REiqENJremEVWZgoR1rG(YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(194358)) as string))
							{
								((PublicData)DCvEhKJGsyt4t6WYeEY0()).sn = YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(194358)) as string;
							}
							((PublicData)DCvEhKJGsyt4t6WYeEY0()).UpdateMsg = YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(195038)) as string;
							// IH2qEnboIlK is true only for the number 1; any other value gives
							// false.
							IH2qEnboIlK = (EFk68KJMkcDOgkwnK1Do(YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(195046))) == 1);
							SHDqEIDZCNu = (YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(102962)) as string);
							amFqEtAnrOL = (YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(195054)) as string);
							((PublicData)DCvEhKJGsyt4t6WYeEY0()).operatorid = EFk68KJMkcDOgkwnK1Do(YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(25964)));
							// InTqSQVcc8S receives the amFqEtAnrOL value set just above, so these
							// two lines must stay in this order.
							InTqSQVcc8S(amFqEtAnrOL);
							xMeDQbJM3jWMwIrpOyMF(DCvEhKJGsyt4t6WYeEY0(), YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(195062)) as string);
							((PublicData)DCvEhKJGsyt4t6WYeEY0()).MMesLength = EFk68KJMkcDOgkwnK1Do(YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(195070)) as string);
							((PublicData)DCvEhKJGsyt4t6WYeEY0()).WTMax = EFk68KJMkcDOgkwnK1Do(YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(195078)) as string);
							((PublicData)DCvEhKJGsyt4t6WYeEY0()).MWTMax = EFk68KJMkcDOgkwnK1Do(YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(195086)) as string);
							xSixQrJMeM8E89gnhtWo(YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(195094)) as string);
							string config = YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(195102)) as string;
							FsQEGAJMXXGnYOv0ZncN(DCvEhKJGsyt4t6WYeEY0(), config);
							((PublicData)DCvEhKJGsyt4t6WYeEY0()).friends = YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(100034)) as string;
							((PublicData)DCvEhKJGsyt4t6WYeEY0()).keywordds = (SolteTro.LR.DS.KeywordDS)WgTCYrJMdNOynWSSx11S(YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(195110)) as string);
							if (!REiqENJremEVWZgoR1rG(((PublicData)DCvEhKJGsyt4t6WYeEY0()).friends))
							{
								string[] friendList = (string[])PGnUnxJMZWx569W34ZIU(((PublicData)DCvEhKJGsyt4t6WYeEY0()).friends, new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
								// Two merge cases for the saved list. When it is empty, it
								// restarts from the separator constant and each server entry is
								// appended, except one that matches, ignoring case, the settings
								// value read by Qt6nW7JrlAldnrGGchgx. Otherwise it restarts and
								// keeps only saved entries found in the server string.
								if (REiqENJremEVWZgoR1rG(Ntp6BrJM8VxPiYCWy4wt(FWC4gVJroAiA31w0EgEG())))
								{
									rK5BV7JMpRktEZ2RheMb(FWC4gVJroAiA31w0EgEG(), DJD3XfJCcMs8732PrC1T(26760));
									for (int i = 0; i < friendList.Length; i++)
									{
										if (Xr0Rn5JMTfOrkYP1Xy2W(Qt6nW7JrlAldnrGGchgx(FWC4gVJroAiA31w0EgEG()), friendList[i], true) != 0)
										{
											object settings = FWC4gVJroAiA31w0EgEG();
											rK5BV7JMpRktEZ2RheMb(settings, W0iwIuJGKEU9AdYWoWBI(Ntp6BrJM8VxPiYCWy4wt(settings), friendList[i], DJD3XfJCcMs8732PrC1T(26760)));
										}
									}
								}
								else
								{
									string[] savedFriends = (string[])PGnUnxJMZWx569W34ZIU(Ntp6BrJM8VxPiYCWy4wt(FWC4gVJroAiA31w0EgEG()), new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
									rK5BV7JMpRktEZ2RheMb(FWC4gVJroAiA31w0EgEG(), DJD3XfJCcMs8732PrC1T(26760));
									foreach (string friend in savedFriends)
									{
										// The search text is the saved entry with the constant on
										// both sides, the same constant that starts the rebuilt
										// list and follows each appended entry.
										if (rTecBDJGCDlojb7BdZfT(((PublicData)DCvEhKJGsyt4t6WYeEY0()).friends, W0iwIuJGKEU9AdYWoWBI(DJD3XfJCcMs8732PrC1T(26760), friend, DJD3XfJCcMs8732PrC1T(26760))) != -1)
										{
											object settings = FWC4gVJroAiA31w0EgEG();
											rK5BV7JMpRktEZ2RheMb(settings, W0iwIuJGKEU9AdYWoWBI(Ntp6BrJM8VxPiYCWy4wt(settings), friend, DJD3XfJCcMs8732PrC1T(26760)));
										}
									}
								}
							}
							((PublicData)DCvEhKJGsyt4t6WYeEY0()).sitepv = rxXof1JMgYp6HGwX8BbJ(YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(71578)) as string);
							((PublicData)DCvEhKJGsyt4t6WYeEY0()).chatwin_always_ssl = z7YUDoJrgQDtij0yRRqB(YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(195118)) as string, DJD3XfJCcMs8732PrC1T(16558));
							((PublicData)DCvEhKJGsyt4t6WYeEY0()).chatend_on = z7YUDoJrgQDtij0yRRqB(YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(195158)) as string, DJD3XfJCcMs8732PrC1T(16558));
							((PublicData)DCvEhKJGsyt4t6WYeEY0()).chatendtime = EFk68KJMkcDOgkwnK1Do(YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(195166)) as string);
							((PublicData)DCvEhKJGsyt4t6WYeEY0()).history_must_wx = (EFk68KJMkcDOgkwnK1Do(YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(195174)) as string) == 1);
							string filters = YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(195182)) as string;
							// Filters are applied only when the value is longer than 4 and splits
							// into exactly four parts. "1|2|3|4" qualifies. Entries 0 and 2 depend
							// on the check given 32768, entries 1 and 3 on the check given 4096,
							// and an entry whose check fails becomes "".
							if (!REiqENJremEVWZgoR1rG(filters) && fIIbAOJr0GyDXjC9JMLa(filters) > 4)
							{
								string[] filterParts = (string[])qk4E4YJM7fKfFTUDRSGA(filters, new char[] { '|' });
								if (filterParts.Length == 4)
								{
									((PublicData)DCvEhKJGsyt4t6WYeEY0()).guestfilters = new string[4];
									bool flag = Qix0K7JMVSyj5fp8teec((hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.c2snTSQbUI2SbwmIMT4)32768L);
									bool flag2 = Qix0K7JMVSyj5fp8teec((hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.c2snTSQbUI2SbwmIMT4)4096L);
									((PublicData)DCvEhKJGsyt4t6WYeEY0()).guestfilters[0] = (string)(flag ? GgMtx5JMciA6K3N844y5(filterParts[0]) : "");
									((PublicData)DCvEhKJGsyt4t6WYeEY0()).guestfilters[1] = (string)(flag2 ? GgMtx5JMciA6K3N844y5(filterParts[1]) : "");
									((PublicData)DCvEhKJGsyt4t6WYeEY0()).guestfilters[2] = (string)(flag ? GgMtx5JMciA6K3N844y5(filterParts[2]) : "");
									((PublicData)DCvEhKJGsyt4t6WYeEY0()).guestfilters[3] = (string)(flag2 ? GgMtx5JMciA6K3N844y5(filterParts[3]) : "");
								}
							}
							string smsText = YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(195190)) as string;
							int smsCount = EFk68KJMkcDOgkwnK1Do(YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(195206)) as string);
							// Text is appended to sms rather than assigned, so several passes or
							// calls build up the message.
							if (smsText != null)
							{
								sms = (string)w2TrNKJrpDo8tmAidpxM(sms, E9fnvHJMAZY8MSSuirai(sWNHIGJMyyKul3AMKAtF(), smsText));
							}
							// The count line is added only for a positive count, and only when the
							// check on k2 is non-zero or quanxianint has the k10 bit.
							if (smsCount > 0)
							{
								SetOperatorFrm.operatorkind operatorkind = (SetOperatorFrm.operatorkind)((PublicData)DCvEhKJGsyt4t6WYeEY0()).quanxianint;
								if (inHEBcJMqwxnsw67NcXT(SetOperatorFrm.operatorkind.k2) != 0L || (operatorkind & SetOperatorFrm.operatorkind.k10) != 0)
								{
									sms = (string)w2TrNKJrpDo8tmAidpxM(sms, N9V4cwJr1plx3322WSbI(mqZdc3JMPfEsVnbkkks7(), DJD3XfJCcMs8732PrC1T(25746), smsCount.ToString()));
								}
							}
							string version = YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(195230)) as string;
							// The default constant is written first, so a reply without a version
							// still leaves a defined value. When a version is present and differs
							// from the settings value, ignoring case, KJLmJsJMBhGicnuG9cmp() runs
							// before the stored version is updated.
							hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.aBAEjlL5ltR = DJD3XfJCcMs8732PrC1T(1670);
							if (version != null)
							{
								if (Xr0Rn5JMTfOrkYP1Xy2W(version, OtTV6IJMF1oSIuBmGZjp(FWC4gVJroAiA31w0EgEG()), true) != 0)
								{
									KJLmJsJMBhGicnuG9cmp();
								}
								hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.aBAEjlL5ltR = version;
							}
							string folder = (string)SrrI53JrqE3okWIpDntZ(zjHCHAJryMUTI6K6KM9m(Environment.SpecialFolder.Personal), DJD3XfJCcMs8732PrC1T(74808), srw2pqJrA1ZsKr7qW0K2(), DJD3XfJCcMs8732PrC1T(74814));
							// Both folder levels are created when missing before any file is
							// written, so the writes below do not fail on a fresh profile.
							if (!YMPA9gJrPJaC2NWYqSO7(folder))
							{
								wMWiUlJrF4t1MoCvfkyU(folder);
							}
							folder = (string)w2TrNKJrpDo8tmAidpxM(folder, DJD3XfJCcMs8732PrC1T(195236));
							if (!YMPA9gJrPJaC2NWYqSO7(folder))
							{
								wMWiUlJrF4t1MoCvfkyU(folder);
							}
							// The first cache file is named from the folder, siteKey, the settings
							// value and constants. RjAPSDJGZ20w5iwMeOix is called on the path
							// before anything is written, and nothing is written when the reply
							// has no text for it.
							string fileName = (string)gcKZ46JGk6YWcmk5jQ01(new string[] { folder, siteKey, (string)DJD3XfJCcMs8732PrC1T(194694), (string)rETlU3JGiQDsHXU4kodK(FWC4gVJroAiA31w0EgEG()), (string)DJD3XfJCcMs8732PrC1T(194710) });
							RjAPSDJGZ20w5iwMeOix(fileName);
							string firstText = YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(195250)) as string;
							if (!REiqENJremEVWZgoR1rG(firstText))
							{
								StreamWriter streamWriter = (StreamWriter)KbGXeRJMaYgekBwt9EMd(fileName);
								sEPTE0JMH5fhdyEYaLjS(streamWriter, firstText);
								sYUPIvJMtyncQhfmAWHi(streamWriter);
								W2QWdbJMQTIAmQnX3Iqb(streamWriter);
							}
							fileName = (string)gcKZ46JGk6YWcmk5jQ01(new string[] { folder, (string)DJD3XfJCcMs8732PrC1T(74808), siteKey, (string)DJD3XfJCcMs8732PrC1T(194722), (string)rETlU3JGiQDsHXU4kodK(FWC4gVJroAiA31w0EgEG()), (string)DJD3XfJCcMs8732PrC1T(194710) });
							RjAPSDJGZ20w5iwMeOix(fileName);
							string secondText = YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(195260)) as string;
							if (!REiqENJremEVWZgoR1rG(secondText))
							{
								StreamWriter streamWriter = (StreamWriter)KbGXeRJMaYgekBwt9EMd(fileName);
								sEPTE0JMH5fhdyEYaLjS(streamWriter, secondText);
								sYUPIvJMtyncQhfmAWHi(streamWriter);
								W2QWdbJMQTIAmQnX3Iqb(streamWriter);
							}
							string rowsText = YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(195270)) as string;
							if (!REiqENJremEVWZgoR1rG(rowsText))
							{
								char separator = ' ';
								if (((PublicData)DCvEhKJGsyt4t6WYeEY0()).CannDS == null)
								{
									((PublicData)DCvEhKJGsyt4t6WYeEY0()).CannDS = new LR_CannDS();
								}
								// Rows are split on a string constant, and each row is split on
								// spaces. A row needs more than seven fields because fields[7] is
								// read, so an eight-field row is the smallest accepted. fields[3]
								// is never read.
								string[] rows = (string[])gR69aLJMIauVw8c0VVLq(rowsText, new string[] { (string)DJD3XfJCcMs8732PrC1T(26488) }, StringSplitOptions.RemoveEmptyEntries);
								foreach (string rowText in rows)
								{
									string[] fields = (string[])qk4E4YJM7fKfFTUDRSGA(rowText, new char[] { separator });
									if (fields.Length <= 7)
									{
										continue;
									}
									try
									{
										// Each row is built in full before it is added to the
										// table. A failing field skips only that row, through the
										// empty catch, and the other rows still load.
										DataRow dataRow = (DataRow)TofC5GJM5GLbMVnlRHwE(MPXjRgJM6PwhAE7n9fbd(((PublicData)DCvEhKJGsyt4t6WYeEY0()).CannDS));
										mnqq0IJM1qYlvUf0BZZ4(dataRow, DJD3XfJCcMs8732PrC1T(25964), GgMtx5JMciA6K3N844y5(fields[0]));
										mnqq0IJM1qYlvUf0BZZ4(dataRow, DJD3XfJCcMs8732PrC1T(26032), GgMtx5JMciA6K3N844y5(fields[1]));
										if (iLcgWoJG7POEUXKkv25g(fields[2], ""))
										{
											mnqq0IJM1qYlvUf0BZZ4(dataRow, DJD3XfJCcMs8732PrC1T(97436), GgMtx5JMciA6K3N844y5(fields[2]));
										}
										else
										{
											// A blank third field is stored as -1 rather than left
											// unset. Blank fields 4, 5 and 7 are left unset.
											mnqq0IJM1qYlvUf0BZZ4(dataRow, DJD3XfJCcMs8732PrC1T(97436), -1);
										}
										if (iLcgWoJG7POEUXKkv25g(fields[4], ""))
										{
											mnqq0IJM1qYlvUf0BZZ4(dataRow, DJD3XfJCcMs8732PrC1T(97456), GgMtx5JMciA6K3N844y5(fields[4]));
										}
										if (iLcgWoJG7POEUXKkv25g(fields[5], ""))
										{
											mnqq0IJM1qYlvUf0BZZ4(dataRow, DJD3XfJCcMs8732PrC1T(97478), GgMtx5JMciA6K3N844y5(fields[5]));
										}
										mnqq0IJM1qYlvUf0BZZ4(dataRow, DJD3XfJCcMs8732PrC1T(26060), GgMtx5JMciA6K3N844y5(fields[6]));
										if (iLcgWoJG7POEUXKkv25g(fields[7], ""))
										{
											mnqq0IJM1qYlvUf0BZZ4(dataRow, DJD3XfJCcMs8732PrC1T(97490), GgMtx5JMciA6K3N844y5(fields[7]));
										}
										uU7USXJMWo1hBKWQEAvE(IWDORcJMm3fwbIWqTBDb(MPXjRgJM6PwhAE7n9fbd(((PublicData)DCvEhKJGsyt4t6WYeEY0()).CannDS)), dataRow);
									}
									catch
									{
									}
								}
								// UT0qE5VEbGV is updated only when row text arrived, so a reply
								// without rows keeps its earlier value.
								UT0qE5VEbGV = rxXof1JMgYp6HGwX8BbJ(YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(194338)) as string);
							}
							// With the check on 34359738368 true, loginArgs[2] becomes FullSiteID
							// before the call that follows, so that call sees the new site.
							if (Qix0K7JMVSyj5fp8teec((hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.c2snTSQbUI2SbwmIMT4)34359738368L))
							{
								((SolteTro.LR.IPManager.IPManageData)PE0gWoJMUEfk48MBiZ7V()).FullSiteID = loginArgs[2];
								rrRpsRJMzBFNMFSfRQdc(PE0gWoJMUEfk48MBiZ7V());
							}
						}
						// With no result, later checks override earlier ones. The value for 195338
						// wins over the message text, which wins over 195296, then 195280, then
						// 23490. Worked example: keys 23490 and 195296 both present give 195296.
						if (REiqENJremEVWZgoR1rG(result))
						{
							if (YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(23490)) as string != null)
							{
								result = (string)DJD3XfJCcMs8732PrC1T(23490);
							}
							if (YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(195280)) as string != null)
							{
								result = (string)DJD3XfJCcMs8732PrC1T(195280);
							}
							if (YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(195296)) as string != null)
							{
								result = (string)DJD3XfJCcMs8732PrC1T(195296);
							}
							string message = YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(195312)) as string;
							if (!REiqENJremEVWZgoR1rG(message))
							{
								// The message is prefixed with a constant, so a caller can tell
								// server text from the fixed result codes.
								result = (string)w2TrNKJrpDo8tmAidpxM(DJD3XfJCcMs8732PrC1T(195324), message);
							}
							if (!REiqENJremEVWZgoR1rG(YPkPnEJMYmFrc0clLwRT(hashtable, DJD3XfJCcMs8732PrC1T(195338)) as string))
							{
								result = (string)DJD3XfJCcMs8732PrC1T(195338);
							}
						}
						LMMn0tJMCqKphSVWsbyI(e, result);
						return;
					}
					// Keyed-reply branch. The loop ends when result passes the emptiness check or
					// when serverurl already equals the derived address. Otherwise serverurl is
					// reset to the derived address and the whole request is sent again.
					result = (string)dXoyZnJDsfunqEbmgU7W(M8sHZpJDwagfxTsSmRQ2(wwHttp), DJD3XfJCcMs8732PrC1T(18746));
					if (!REiqENJremEVWZgoR1rG(result) || !iLcgWoJG7POEUXKkv25g(((PublicData)DCvEhKJGsyt4t6WYeEY0()).serverurl, PhCCO8JGGhpwTfd6l353(loginArgs[2])))
					{
						break;
					}
					((PublicData)DCvEhKJGsyt4t6WYeEY0()).serverurl = (string)PhCCO8JGGhpwTfd6l353(loginArgs[2]);
				}
				// These values are read after the loop from the last response only. The three
				// length values decide how the byte stream is split below.
				YJYqE1BG5Je = (string)dXoyZnJDsfunqEbmgU7W(M8sHZpJDwagfxTsSmRQ2(wwHttp), DJD3XfJCcMs8732PrC1T(26016));
				string firstLengthText = (string)dXoyZnJDsfunqEbmgU7W(M8sHZpJDwagfxTsSmRQ2(wwHttp), DJD3XfJCcMs8732PrC1T(273916));
				string secondLengthText = (string)dXoyZnJDsfunqEbmgU7W(M8sHZpJDwagfxTsSmRQ2(wwHttp), DJD3XfJCcMs8732PrC1T(273924));
				string rowsLengthText = (string)dXoyZnJDsfunqEbmgU7W(M8sHZpJDwagfxTsSmRQ2(wwHttp), DJD3XfJCcMs8732PrC1T(273932));
				// Unlike the text branch, this path never sets admin_mobile, expired, UpdateMsg,
				// operatorid, the eid split or the account pair.
				if (z7YUDoJrgQDtij0yRRqB(result, DJD3XfJCcMs8732PrC1T(12220)))
				{
					hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.s89EjOlGh2N = ic88HVJMKlVRQTYg9v8Y(dXoyZnJDsfunqEbmgU7W(M8sHZpJDwagfxTsSmRQ2(wwHttp), DJD3XfJCcMs8732PrC1T(194746)));
					// The stream holds the first file's bytes, then the second file's bytes, then
					// text rows, in that order. The reads below depend on that sequence.
					MemoryStream stream = (MemoryStream)ee6ga2JDhlObIEPDZbia(wwHttp, reader, false);
					if (Wkl94NJDLJk8FiaogswL(stream) > 0L)
					{
						long num3 = 0L;
						// num3 counts bytes requested so far, num4 is the first block's length and
						// num5 the second's. The buffer caps each read at 32768 bytes.
						byte[] buffer = new byte[32768];
						long num4 = 0L;
						long num5 = 0L;
						long num6 = 0L;
						string folder = (string)SrrI53JrqE3okWIpDntZ(zjHCHAJryMUTI6K6KM9m(Environment.SpecialFolder.Personal), DJD3XfJCcMs8732PrC1T(74808), srw2pqJrA1ZsKr7qW0K2(), DJD3XfJCcMs8732PrC1T(74814));
						if (!YMPA9gJrPJaC2NWYqSO7(folder))
						{
							wMWiUlJrF4t1MoCvfkyU(folder);
						}
						folder = (string)w2TrNKJrpDo8tmAidpxM(folder, DJD3XfJCcMs8732PrC1T(195236));
						if (!YMPA9gJrPJaC2NWYqSO7(folder))
						{
							wMWiUlJrF4t1MoCvfkyU(folder);
						}
						string fileName = (string)gcKZ46JGk6YWcmk5jQ01(new string[] { folder, siteKey, (string)DJD3XfJCcMs8732PrC1T(194694), (string)rETlU3JGiQDsHXU4kodK(FWC4gVJroAiA31w0EgEG()), (string)DJD3XfJCcMs8732PrC1T(194710) });
						// FileMode.OpenOrCreate does not truncate an existing file. The call made
						// first on this path matters, since without it a shorter new block would
						// leave old bytes after its end.
						RjAPSDJGZ20w5iwMeOix(fileName);
						if (firstLengthText != null)
						{
							num4 = uQ3i5GJDbnOpLZlOkfRH(firstLengthText);
							FileStream fileStream = new FileStream(fileName, FileMode.OpenOrCreate);
							// Worked example: with num4 = 70000, the loop asks for 32768, then
							// 32768, then 70000 − 65536 = 4464 bytes, and stops at num3 = 70000.
							// num3 grows by the requested size, not by the count the read returns.
							while (num3 < num4)
							{
								int num7 = buffer.Length;
								if (num4 - num3 < buffer.Length)
								{
									num7 = K5k8CXJDTXln0Q2Df6iV(num4 - num3);
								}
								num3 += num7;
								if ((num7 = pVksAgJDJpbFlvBPsM0x(stream, buffer, 0, num7)) != 0)
								{
									Dp9yiOJDub7bBX51WArR(fileStream, buffer, 0, num7);
								}
							}
							Pd8Y0bJDx5k6gr4ZXgvj(fileStream);
							C3sKT1JDfgs9nceW9yMN(fileStream);
						}
						fileName = (string)gcKZ46JGk6YWcmk5jQ01(new string[] { folder, (string)DJD3XfJCcMs8732PrC1T(74808), siteKey, (string)DJD3XfJCcMs8732PrC1T(194722), (string)rETlU3JGiQDsHXU4kodK(FWC4gVJroAiA31w0EgEG()), (string)DJD3XfJCcMs8732PrC1T(194710) });
						RjAPSDJGZ20w5iwMeOix(fileName);
						if (secondLengthText != null)
						{
							num5 = uQ3i5GJDbnOpLZlOkfRH(secondLengthText);
							FileStream fileStream = new FileStream(fileName, FileMode.OpenOrCreate);
							// This loop continues from the num3 left by the first block and stops
							// at num4 + num5. With num4 = 70000 and num5 = 10000, one 10000-byte
							// read follows. With no first length, num4 is 0 and the second block
							// starts at the front of the stream.
							while (num3 < num4 + num5)
							{
								int num7 = buffer.Length;
								if (num4 + num5 - num3 < buffer.Length)
								{
									num7 = K5k8CXJDTXln0Q2Df6iV(num4 + num5 - num3);
								}
								num3 += num7;
								if ((num7 = pVksAgJDJpbFlvBPsM0x(stream, buffer, 0, num7)) != 0)
								{
									Dp9yiOJDub7bBX51WArR(fileStream, buffer, 0, num7);
								}
							}
							Pd8Y0bJDx5k6gr4ZXgvj(fileStream);
							C3sKT1JDfgs9nceW9yMN(fileStream);
						}
						if (rowsLengthText != null)
						{
							num6 = uQ3i5GJDbnOpLZlOkfRH(rowsLengthText);
							char separator = ' ';
							// The line reader starts wherever the two block reads left the stream,
							// so the rows must follow both blocks. Rows are parsed the same way as
							// in the text branch.
							StreamReader lineReader = new StreamReader(stream);
							if (((PublicData)DCvEhKJGsyt4t6WYeEY0()).CannDS == null)
							{
								((PublicData)DCvEhKJGsyt4t6WYeEY0()).CannDS = new LR_CannDS();
							}
							string line;
							while ((line = (string)X0L4XhJMn64i6pjpQbgm(lineReader)) != null)
							{
								string[] fields = (string[])qk4E4YJM7fKfFTUDRSGA(line, new char[] { separator });
								if (fields.Length <= 7)
								{
									continue;
								}
								try
								{
									DataRow dataRow = (DataRow)TofC5GJM5GLbMVnlRHwE(MPXjRgJM6PwhAE7n9fbd(((PublicData)DCvEhKJGsyt4t6WYeEY0()).CannDS));
									mnqq0IJM1qYlvUf0BZZ4(dataRow, DJD3XfJCcMs8732PrC1T(25964), GgMtx5JMciA6K3N844y5(fields[0]));
									mnqq0IJM1qYlvUf0BZZ4(dataRow, DJD3XfJCcMs8732PrC1T(26032), GgMtx5JMciA6K3N844y5(fields[1]));
									if (iLcgWoJG7POEUXKkv25g(fields[2], ""))
									{
										mnqq0IJM1qYlvUf0BZZ4(dataRow, DJD3XfJCcMs8732PrC1T(97436), GgMtx5JMciA6K3N844y5(fields[2]));
									}
									else
									{
										mnqq0IJM1qYlvUf0BZZ4(dataRow, DJD3XfJCcMs8732PrC1T(97436), -1);
									}
									if (iLcgWoJG7POEUXKkv25g(fields[4], ""))
									{
										mnqq0IJM1qYlvUf0BZZ4(dataRow, DJD3XfJCcMs8732PrC1T(97456), GgMtx5JMciA6K3N844y5(fields[4]));
									}
									if (iLcgWoJG7POEUXKkv25g(fields[5], ""))
									{
										mnqq0IJM1qYlvUf0BZZ4(dataRow, DJD3XfJCcMs8732PrC1T(97478), GgMtx5JMciA6K3N844y5(fields[5]));
									}
									mnqq0IJM1qYlvUf0BZZ4(dataRow, DJD3XfJCcMs8732PrC1T(26060), GgMtx5JMciA6K3N844y5(fields[6]));
									if (iLcgWoJG7POEUXKkv25g(fields[7], ""))
									{
										mnqq0IJM1qYlvUf0BZZ4(dataRow, DJD3XfJCcMs8732PrC1T(97490), GgMtx5JMciA6K3N844y5(fields[7]));
									}
									uU7USXJMWo1hBKWQEAvE(IWDORcJMm3fwbIWqTBDb(MPXjRgJM6PwhAE7n9fbd(((PublicData)DCvEhKJGsyt4t6WYeEY0()).CannDS)), dataRow);
								}
								catch
								{
								}
							}
							Bv6y4rJMERnjwBENNL1p(lineReader);
							// The stream is disposed only in this branch. When rowsLengthText is
							// null it stays open.
							C3sKT1JDfgs9nceW9yMN(stream);
							UT0qE5VEbGV = rxXof1JMgYp6HGwX8BbJ(dXoyZnJDsfunqEbmgU7W(M8sHZpJDwagfxTsSmRQ2(wwHttp), DJD3XfJCcMs8732PrC1T(194338)));
						}
					}
					else
					{
						// An empty stream means no cached copy. Both cache files for this siteKey
						// are removed when present, so stale copies are not used.
						string folder = (string)SrrI53JrqE3okWIpDntZ(zjHCHAJryMUTI6K6KM9m(Environment.SpecialFolder.Personal), DJD3XfJCcMs8732PrC1T(74808), srw2pqJrA1ZsKr7qW0K2(), DJD3XfJCcMs8732PrC1T(194668));
						string firstFile = (string)gcKZ46JGk6YWcmk5jQ01(new string[] { folder, siteKey, (string)DJD3XfJCcMs8732PrC1T(194694), (string)rETlU3JGiQDsHXU4kodK(FWC4gVJroAiA31w0EgEG()), (string)DJD3XfJCcMs8732PrC1T(194710) });
						string secondFile = (string)gcKZ46JGk6YWcmk5jQ01(new string[] { folder, siteKey, (string)DJD3XfJCcMs8732PrC1T(194722), (string)rETlU3JGiQDsHXU4kodK(FWC4gVJroAiA31w0EgEG()), (string)DJD3XfJCcMs8732PrC1T(194710) });
						if (kI44PxJGgH5AFkudLCDr(firstFile))
						{
							RjAPSDJGZ20w5iwMeOix(firstFile);
						}
						if (kI44PxJGgH5AFkudLCDr(secondFile))
						{
							RjAPSDJGZ20w5iwMeOix(secondFile);
						}
					}
					string colors0 = (string)dXoyZnJDsfunqEbmgU7W(M8sHZpJDwagfxTsSmRQ2(wwHttp), DJD3XfJCcMs8732PrC1T(194754));
					string colors1 = (string)dXoyZnJDsfunqEbmgU7W(M8sHZpJDwagfxTsSmRQ2(wwHttp), DJD3XfJCcMs8732PrC1T(194778));
					if (!REiqENJremEVWZgoR1rG(colors0) && !REiqENJremEVWZgoR1rG(colors1))
					{
						((PublicData)DCvEhKJGsyt4t6WYeEY0()).colorkinds0 = (string[])qk4E4YJM7fKfFTUDRSGA(colors0, new char[] { '|' });
						((PublicData)DCvEhKJGsyt4t6WYeEY0()).colorkinds1 = (string[])qk4E4YJM7fKfFTUDRSGA(colors1, new char[] { '|' });
					}
					// Most values here pass through GgMtx5JMciA6K3N844y5, unlike in the text
					// branch. The font, filter, friends, SMS and version rules are the same as
					// described there.
					Ih9GedJMoQlaPEM4lcm2(FWC4gVJroAiA31w0EgEG(), GgMtx5JMciA6K3N844y5(dXoyZnJDsfunqEbmgU7W(M8sHZpJDwagfxTsSmRQ2(wwHttp), DJD3XfJCcMs8732PrC1T(19402))));
					((PublicData)DCvEhKJGsyt4t6WYeEY0()).fonts = (string)dXoyZnJDsfunqEbmgU7W(M8sHZpJDwagfxTsSmRQ2(wwHttp), DJD3XfJCcMs8732PrC1T(194802));
					string[] fontParts = (string[])qk4E4YJM7fKfFTUDRSGA(((PublicData)DCvEhKJGsyt4t6WYeEY0()).fonts, new char[] { '|' });
					if (fontParts.Length <= 5)
					{
						((PublicData)DCvEhKJGsyt4t6WYeEY0()).fonts = (string)DJD3XfJCcMs8732PrC1T(68908);
						fontParts = (string[])qk4E4YJM7fKfFTUDRSGA(((PublicData)DCvEhKJGsyt4t6WYeEY0()).fonts, new char[] { '|' });
					}
					fontParts[5] = (string)DJD3XfJCcMs8732PrC1T(194816);
					((PublicData)DCvEhKJGsyt4t6WYeEY0()).fonts = (string)gcKZ46JGk6YWcmk5jQ01(new string[] { fontParts[0], (string)DJD3XfJCcMs8732PrC1T(26760), fontParts[1], (string)DJD3XfJCcMs8732PrC1T(26760), fontParts[2], (string)DJD3XfJCcMs8732PrC1T(26760), fontParts[3], (string)DJD3XfJCcMs8732PrC1T(26760), fontParts[4], (string)DJD3XfJCcMs8732PrC1T(26760), fontParts[5] });
					((PublicData)DCvEhKJGsyt4t6WYeEY0()).serverkinds = (string)dXoyZnJDsfunqEbmgU7W(M8sHZpJDwagfxTsSmRQ2(wwHttp), DJD3XfJCcMs8732PrC1T(194836));
					string maxSize = (string)dXoyZnJDsfunqEbmgU7W(M8sHZpJDwagfxTsSmRQ2(wwHttp), DJD3XfJCcMs8732PrC1T(185716));
					if (!REiqENJremEVWZgoR1rG(maxSize))
					{
						((PublicData)DCvEhKJGsyt4t6WYeEY0()).uploadfilemaxsize = EFk68KJMkcDOgkwnK1Do(maxSize);
					}
					((PublicData)DCvEhKJGsyt4t6WYeEY0()).quanxianint = rxXof1JMgYp6HGwX8BbJ(dXoyZnJDsfunqEbmgU7W(M8sHZpJDwagfxTsSmRQ2(wwHttp), DJD3XfJCcMs8732PrC1T(185310)));
					((PublicData)DCvEhKJGsyt4t6WYeEY0()).tel_id = (string)GgMtx5JMciA6K3N844y5(dXoyZnJDsfunqEbmgU7W(M8sHZpJDwagfxTsSmRQ2(wwHttp), DJD3XfJCcMs8732PrC1T(190590)));
					((PublicData)DCvEhKJGsyt4t6WYeEY0()).robotname = (string)GgMtx5JMciA6K3N844y5(dXoyZnJDsfunqEbmgU7W(M8sHZpJDwagfxTsSmRQ2(wwHttp), DJD3XfJCcMs8732PrC1T(194860)));
					string domains = (string)GgMtx5JMciA6K3N844y5(dXoyZnJDsfunqEbmgU7W(M8sHZpJDwagfxTsSmRQ2(wwHttp), DJD3XfJCcMs8732PrC1T(194926)));
					if (!REiqENJremEVWZgoR1rG(domains))
					{
						((PublicData)DCvEhKJGsyt4t6WYeEY0()).ownerdomains = (string[])PGnUnxJMZWx569W34ZIU(domains, new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
					}
					((PublicData)DCvEhKJGsyt4t6WYeEY0()).yuyue_server = (string)GgMtx5JMciA6K3N844y5(dXoyZnJDsfunqEbmgU7W(M8sHZpJDwagfxTsSmRQ2(wwHttp), DJD3XfJCcMs8732PrC1T(194934)));
					((PublicData)DCvEhKJGsyt4t6WYeEY0()).briladoruser = !REiqENJremEVWZgoR1rG(dXoyZnJDsfunqEbmgU7W(M8sHZpJDwagfxTsSmRQ2(wwHttp), DJD3XfJCcMs8732PrC1T(194942))) && BUjRAfJGzNKythxoMU5F(dXoyZnJDsfunqEbmgU7W(M8sHZpJDwagfxTsSmRQ2(wwHttp), DJD3XfJCcMs8732PrC1T(194942)), DJD3XfJCcMs8732PrC1T(16558)) == 0;
					if (BUjRAfJGzNKythxoMU5F(s0vsNkJr94s5hMvyOfPk(FWC4gVJroAiA31w0EgEG()), DJD3XfJCcMs8732PrC1T(194950)) == 0 || BUjRAfJGzNKythxoMU5F(s0vsNkJr94s5hMvyOfPk(FWC4gVJroAiA31w0EgEG()), DJD3XfJCcMs8732PrC1T(194976)) == 0)
					{
						((PublicData)DCvEhKJGsyt4t6WYeEY0()).briladoruser = true;
					}
					GLVeglJMvLcvX0hf7Qjx(DCvEhKJGsyt4t6WYeEY0(), GgMtx5JMciA6K3N844y5(dXoyZnJDsfunqEbmgU7W(M8sHZpJDwagfxTsSmRQ2(wwHttp), DJD3XfJCcMs8732PrC1T(195002))));
					if (!REiqENJremEVWZgoR1rG(dXoyZnJDsfunqEbmgU7W(M8sHZpJDwagfxTsSmRQ2(wwHttp), DJD3XfJCcMs8732PrC1T(194358))))
					{
						((PublicData)DCvEhKJGsyt4t6WYeEY0()).sn = (string)dXoyZnJDsfunqEbmgU7W(M8sHZpJDwagfxTsSmRQ2(wwHttp), DJD3XfJCcMs8732PrC1T(194358));
					}
					((PublicData)DCvEhKJGsyt4t6WYeEY0()).MMesLength = EFk68KJMkcDOgkwnK1Do(dXoyZnJDsfunqEbmgU7W(M8sHZpJDwagfxTsSmRQ2(wwHttp), DJD3XfJCcMs8732PrC1T(195070)));
					((PublicData)DCvEhKJGsyt4t6WYeEY0()).WTMax = EFk68KJMkcDOgkwnK1Do(dXoyZnJDsfunqEbmgU7W(M8sHZpJDwagfxTsSmRQ2(wwHttp), DJD3XfJCcMs8732PrC1T(195078)));
					((PublicData)DCvEhKJGsyt4t6WYeEY0()).MWTMax = EFk68KJMkcDOgkwnK1Do(dXoyZnJDsfunqEbmgU7W(M8sHZpJDwagfxTsSmRQ2(wwHttp), DJD3XfJCcMs8732PrC1T(195086)));
					string config = (string)dXoyZnJDsfunqEbmgU7W(M8sHZpJDwagfxTsSmRQ2(wwHttp), DJD3XfJCcMs8732PrC1T(195102));
					FsQEGAJMXXGnYOv0ZncN(DCvEhKJGsyt4t6WYeEY0(), config);
					((PublicData)DCvEhKJGsyt4t6WYeEY0()).friends = (string)GgMtx5JMciA6K3N844y5(dXoyZnJDsfunqEbmgU7W(M8sHZpJDwagfxTsSmRQ2(wwHttp), DJD3XfJCcMs8732PrC1T(100034)));
					((PublicData)DCvEhKJGsyt4t6WYeEY0()).keywordds = (SolteTro.LR.DS.KeywordDS)WgTCYrJMdNOynWSSx11S(dXoyZnJDsfunqEbmgU7W(M8sHZpJDwagfxTsSmRQ2(wwHttp), DJD3XfJCcMs8732PrC1T(195110)));
					if (!REiqENJremEVWZgoR1rG(((PublicData)DCvEhKJGsyt4t6WYeEY0()).friends))
					{
						string[] friendList = (string[])PGnUnxJMZWx569W34ZIU(((PublicData)DCvEhKJGsyt4t6WYeEY0()).friends, new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
						if (REiqENJremEVWZgoR1rG(Ntp6BrJM8VxPiYCWy4wt(FWC4gVJroAiA31w0EgEG())))
						{
							rK5BV7JMpRktEZ2RheMb(FWC4gVJroAiA31w0EgEG(), DJD3XfJCcMs8732PrC1T(26760));
							for (int i = 0; i < friendList.Length; i++)
							{
								if (Xr0Rn5JMTfOrkYP1Xy2W(Qt6nW7JrlAldnrGGchgx(FWC4gVJroAiA31w0EgEG()), friendList[i], true) != 0)
								{
									object settings = FWC4gVJroAiA31w0EgEG();
									rK5BV7JMpRktEZ2RheMb(settings, W0iwIuJGKEU9AdYWoWBI(Ntp6BrJM8VxPiYCWy4wt(settings), friendList[i], DJD3XfJCcMs8732PrC1T(26760)));
								}
							}
						}
						else
						{
							string[] savedFriends = (string[])PGnUnxJMZWx569W34ZIU(Ntp6BrJM8VxPiYCWy4wt(FWC4gVJroAiA31w0EgEG()), new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
							rK5BV7JMpRktEZ2RheMb(FWC4gVJroAiA31w0EgEG(), DJD3XfJCcMs8732PrC1T(26760));
							foreach (string friend in savedFriends)
							{
								if (rTecBDJGCDlojb7BdZfT(((PublicData)DCvEhKJGsyt4t6WYeEY0()).friends, W0iwIuJGKEU9AdYWoWBI(DJD3XfJCcMs8732PrC1T(26760), friend, DJD3XfJCcMs8732PrC1T(26760))) != -1)
								{
									object settings = FWC4gVJroAiA31w0EgEG();
									rK5BV7JMpRktEZ2RheMb(settings, W0iwIuJGKEU9AdYWoWBI(Ntp6BrJM8VxPiYCWy4wt(settings), friend, DJD3XfJCcMs8732PrC1T(26760)));
								}
							}
						}
					}
					((PublicData)DCvEhKJGsyt4t6WYeEY0()).sitepv = rxXof1JMgYp6HGwX8BbJ(dXoyZnJDsfunqEbmgU7W(M8sHZpJDwagfxTsSmRQ2(wwHttp), DJD3XfJCcMs8732PrC1T(71578)));
					((PublicData)DCvEhKJGsyt4t6WYeEY0()).chatwin_always_ssl = z7YUDoJrgQDtij0yRRqB(dXoyZnJDsfunqEbmgU7W(M8sHZpJDwagfxTsSmRQ2(wwHttp), DJD3XfJCcMs8732PrC1T(195118)), DJD3XfJCcMs8732PrC1T(16558));
					((PublicData)DCvEhKJGsyt4t6WYeEY0()).chatend_on = z7YUDoJrgQDtij0yRRqB(dXoyZnJDsfunqEbmgU7W(M8sHZpJDwagfxTsSmRQ2(wwHttp), DJD3XfJCcMs8732PrC1T(195158)), DJD3XfJCcMs8732PrC1T(16558));
					((PublicData)DCvEhKJGsyt4t6WYeEY0()).chatendtime = EFk68KJMkcDOgkwnK1Do(dXoyZnJDsfunqEbmgU7W(M8sHZpJDwagfxTsSmRQ2(wwHttp), DJD3XfJCcMs8732PrC1T(195166)));
					((PublicData)DCvEhKJGsyt4t6WYeEY0()).dingdan_url = (string)dXoyZnJDsfunqEbmgU7W(M8sHZpJDwagfxTsSmRQ2(wwHttp), DJD3XfJCcMs8732PrC1T(194882));
					string filters = (string)dXoyZnJDsfunqEbmgU7W(M8sHZpJDwagfxTsSmRQ2(wwHttp), DJD3XfJCcMs8732PrC1T(195182));
					if (!REiqENJremEVWZgoR1rG(filters) && fIIbAOJr0GyDXjC9JMLa(filters) > 4)
					{
						string[] filterParts = (string[])qk4E4YJM7fKfFTUDRSGA(filters, new char[] { '|' });
						if (filterParts.Length == 4)
						{
							((PublicData)DCvEhKJGsyt4t6WYeEY0()).guestfilters = new string[4];
							bool flag = Qix0K7JMVSyj5fp8teec((hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.c2snTSQbUI2SbwmIMT4)32768L);
							bool flag2 = Qix0K7JMVSyj5fp8teec((hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.c2snTSQbUI2SbwmIMT4)4096L);
							((PublicData)DCvEhKJGsyt4t6WYeEY0()).guestfilters[0] = (string)(flag ? GgMtx5JMciA6K3N844y5(filterParts[0]) : "");
							((PublicData)DCvEhKJGsyt4t6WYeEY0()).guestfilters[1] = (string)(flag2 ? GgMtx5JMciA6K3N844y5(filterParts[1]) : "");
							((PublicData)DCvEhKJGsyt4t6WYeEY0()).guestfilters[2] = (string)(flag ? GgMtx5JMciA6K3N844y5(filterParts[2]) : "");
							((PublicData)DCvEhKJGsyt4t6WYeEY0()).guestfilters[3] = (string)(flag2 ? GgMtx5JMciA6K3N844y5(filterParts[3]) : "");
						}
					}
					string smsText = (string)dXoyZnJDsfunqEbmgU7W(M8sHZpJDwagfxTsSmRQ2(wwHttp), DJD3XfJCcMs8732PrC1T(195190));
					int smsCount = EFk68KJMkcDOgkwnK1Do(dXoyZnJDsfunqEbmgU7W(M8sHZpJDwagfxTsSmRQ2(wwHttp), DJD3XfJCcMs8732PrC1T(195206)));
					if (smsText != null)
					{
						sms = (string)w2TrNKJrpDo8tmAidpxM(sms, E9fnvHJMAZY8MSSuirai(sWNHIGJMyyKul3AMKAtF(), smsText));
					}
					if (smsCount > 0)
					{
						SetOperatorFrm.operatorkind operatorkind = (SetOperatorFrm.operatorkind)((PublicData)DCvEhKJGsyt4t6WYeEY0()).quanxianint;
						if (inHEBcJMqwxnsw67NcXT(SetOperatorFrm.operatorkind.k2) != 0L || (operatorkind & SetOperatorFrm.operatorkind.k10) != 0)
						{
							sms = (string)w2TrNKJrpDo8tmAidpxM(sms, N9V4cwJr1plx3322WSbI(mqZdc3JMPfEsVnbkkks7(), DJD3XfJCcMs8732PrC1T(25746), smsCount.ToString()));
						}
					}
					string version = (string)dXoyZnJDsfunqEbmgU7W(M8sHZpJDwagfxTsSmRQ2(wwHttp), DJD3XfJCcMs8732PrC1T(195230));
					hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.aBAEjlL5ltR = DJD3XfJCcMs8732PrC1T(1670);
					if (version != null)
					{
						if (Xr0Rn5JMTfOrkYP1Xy2W(version, OtTV6IJMF1oSIuBmGZjp(FWC4gVJroAiA31w0EgEG()), true) != 0)
						{
							KJLmJsJMBhGicnuG9cmp();
						}
						hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.aBAEjlL5ltR = version;
					}
				}
				// Every path that reaches the end of the loop, success or not, hands result back.
				// The caller must treat null as a possible outcome.
				LMMn0tJMCqKphSVWsbyI(e, result);
			}
			catch (Exception exception)
			{
				// The exception becomes the result through x05dnIJDOdsIOrRJXuqZ, so the caller
				// gets a string instead of an exception. Its full text, including the stack, goes
				// to a separate call with a constant prefix.
				LMMn0tJMCqKphSVWsbyI(e, x05dnIJDOdsIOrRJXuqZ(exception));
				n7bH1fJrVgI98huOHW83(w2TrNKJrpDo8tmAidpxM(DJD3XfJCcMs8732PrC1T(195346), exception.ToString()));
			}
			finally
			{
				// Closes a reader that was left open by an early return or an exception. The paths
				// that close it themselves have already set it to null.
				if (reader != null)
				{
					Bv6y4rJMERnjwBENNL1p(reader);
				}
			}
		}
	}
}
