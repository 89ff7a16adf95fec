/*
 * Sorts chat records into kinds by comparing visitor and service word counts with thresholds, and
 * turns stored kind codes into label strings. The thresholds come from the Parameter.Current
 * settings ChatkindBest, ChatkindGood and ChatkindNormal, each read as a "visitor|service" pair.
 * The threshold tests run in the order best (7), good (6), normal (5), and a band is chosen only
 * when both counts are strictly greater than its pair. The code lookups for chat kind and end kind
 * build a dictionary on the first call and keep it in a static field that later calls reuse.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Threading;
using Microsoft.Win32;
using SolteTro;
using System.Media;


namespace SolteTro.LR.Dialog
{
	public partial class RecordsSqliteFrm : Form
	{
		/// <summary>
		/// Writes the threshold pair for kind 7, 6 or 5 into the ref arguments; for any other kind
		/// both are left as passed. Empty pieces are dropped by the split, so "30||15" gives 30 and
		/// 15. A missing piece or a non-number throws into the catch, which uses the frmChatKind
		/// default pair for that kind instead.
		/// </summary>
		public static void Chatkind_msgCount(int chatkind, ref int wordscount, ref int owordscount) {
			string[] best = null;
			string[] good = null;
			string[] normal = null;
			
			if (chatkind == 7) {
				best = Parameter.Current.ChatkindBest.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
				try {
					wordscount = int.Parse(best[0]);
					owordscount = int.Parse(best[1]);
				} catch {
					wordscount = Convert.ToInt32(frmChatKind.DefaultChatkind_Best_Visitor);
					owordscount = Convert.ToInt32(frmChatKind.DefaultChatkind_Best_Service);
				}
			}
			
			if (chatkind == 6) {
				good = Parameter.Current.ChatkindGood.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
				try {
					wordscount = int.Parse(good[0]);
					owordscount = int.Parse(good[1]);
				} catch {
					wordscount = Convert.ToInt32(frmChatKind.DefaultChatkind_Good_Visitor);
					owordscount = Convert.ToInt32(frmChatKind.DefaultChatkind_Good_Service);
				}
			}
			
			if (chatkind == 5) {
				normal = Parameter.Current.ChatkindNormal.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
				try {
					wordscount = int.Parse(normal[0]);
					owordscount = int.Parse(normal[1]);
				} catch {
					wordscount = Convert.ToInt32(frmChatKind.DefaultChatkind_Normal_Visitor);
					owordscount = Convert.ToInt32(frmChatKind.DefaultChatkind_Normal_Service);
				}
			}
		}
		
		/// <summary>
		/// Runs the same ordered threshold test as GetChatkind. Counts that are both positive but
		/// not above the normal pair give the "Chatkind.NormalGood" label. If either count is zero
		/// or less, or a threshold that the test reaches fails to parse, the result falls back to
		/// the code lookup of o.
		/// </summary>
		public static string Chatkind_toString(object o, int wordscount, int owordscount) {
			string[] best = null;
			string[] good = null;
			string[] normal = null;
			string s;
			
			best = Parameter.Current.ChatkindBest.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
			good = Parameter.Current.ChatkindGood.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
			normal = Parameter.Current.ChatkindNormal.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
			
			try {
				if (wordscount > int.Parse(best[0]) &&
						owordscount > int.Parse(best[1])) {
					s = tsr.Value("Chatkind.Best");
				} else if (wordscount > int.Parse(good[0]) &&
								owordscount > int.Parse(good[1])) {
					s = tsr.Value("Chatkind.GoodNormal");
				} else if (wordscount > int.Parse(normal[0]) &&
								owordscount > int.Parse(normal[1])) {
					s = tsr.Value("Chatkind.Good");
				} else if (wordscount > 0 && owordscount > 0) {
					s = tsr.Value("Chatkind.NormalGood");
				} else {
					s = Chatkind_toString(o);
				}
			} catch {
				s = Chatkind_toString(o);
			}
			
			return s;
		}
		
		/// <summary>
		/// Example with settings "20|10", "10|5", "5|2" and counts 12 and 6: 12 is not above 20,
		/// but 12&gt;10 and 6&gt;5, so 6 is returned. Counts at or below the normal pair give 9. A
		/// malformed setting that the test reaches makes the parse throw, and the given kind is
		/// returned unchanged.
		/// </summary>
		public static int GetChatkind(int kind, int wordscount, int owordscount) {
			string[] best = null;
			string[] good = null;
			string[] normal = null;
			int ret;
			
			best = Parameter.Current.ChatkindBest.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
			good = Parameter.Current.ChatkindGood.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
			normal = Parameter.Current.ChatkindNormal.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
			
			try {
				if (wordscount > int.Parse(best[0]) &&
					owordscount > int.Parse(best[1])) {
					ret = 7;
				} else if (wordscount > int.Parse(good[0]) &&
							owordscount > int.Parse(good[1])) {
					ret = 6;
				} else if (wordscount > int.Parse(normal[0]) &&
							owordscount > int.Parse(normal[1])) {
					ret = 5;
				} else {
					ret = 9;
				}
			} catch {
				ret = kind;
			}
			
			return ret;
		}
		
		//	Chat kind Sqlite to String
		public static string Chatkind_toString(object o) {
			// Maps a stored code to one of ten label keys through the index held in the chatkind
			// dictionary.
			string s = "", tem;
			int kind;
			
			tem = o.ToString();
			if (tem == null) return s;
			
			// Built once and kept in the static field. Dictionary.Add throws on a duplicate key,
			// so the KindCode results must all differ.
			if (chatkind == null) {
				Dictionary<string, int> map = new Dictionary<string, int>(10);
				map.Add(KindCode(9930), 0);
				map.Add(KindCode(16558), 1);
				map.Add(KindCode(65790), 2);
				map.Add(KindCode(65796), 3);
				map.Add(KindCode(273530), 4);
				map.Add(KindCode(117468), 5);
				map.Add(KindCode(117474), 6);
				map.Add(KindCode(245366), 7);
				map.Add(KindCode(150588), 8);
				map.Add(KindCode(150594), 9);
				chatkind = map;
			}
			
			// A code that is not in the map leaves s as the empty string.
			if (chatkind.TryGetValue(tem, out kind)) {
				switch (kind) {
					case 0:
						s = tsr.Value("StartKind.AutoInvite");
						break;
						
					case 1:
						s = tsr.Value("Chatkind.SpecialNormal");
						break;
						
					case 2:
						s = tsr.Value("Chatkind.None");
						break;
						
					case 3:
						s = tsr.Value("Chatkind.SpecialGood");
						break;
						
					case 4:
						s = tsr.Value("Chatkind.Others");
						break;
						
					case 5:
						s = tsr.Value("Chatkind.Good");
						break;
						
					case 6:
						s = tsr.Value("Chatkind.GoodNormal");
						break;
						
					case 7:
						s = tsr.Value("Chatkind.Best");
						break;
						
					case 8:
						s = tsr.Value("Chatkind.Disturb");
						break;
						
					case 9:
						s = tsr.Value("Chatkind.SpecialBest");
						break;
				}
			}
			
			return s;
		}
		/// <summary>
		/// Compares against four codes in turn and the first match wins; any other value returns an
		/// empty string. The four KindCode arguments are the ones used for indexes 0–3 of the
		/// chat-kind map, but the label keys differ.
		/// </summary>
		public static string Startkind_toString(object o) {
			string s = "", tem;
			
			tem = o.ToString();
			if (tem == null) return s;
			
			if (string.Equals(tem, KindCode(9930))) {
				s = tsr.Value("StartKind.AutoInvite");
			} else if (string.Equals(tem, KindCode(16558))) {
				s = tsr.Value("StartKind.NotAutoInvite");
			} else if (string.Equals(tem, KindCode(65790))) {
				s = tsr.Value("Chatkind.Rehandle");
			} else if (string.Equals(tem, KindCode(65796))) {
				s = tsr.Value("StartKind.UserWantMessage");
			}
			
			return s;
		}
		public static string Endkind_toString(object o) {
			string s = "", tem;
			int i;
			
			tem = o.ToString();
			if (tem == null) return s;
			
			// Follows the same lazy pattern with the static endkind field. It holds eight entries
			// built from the first eight KindCode arguments of the chat-kind map, and index 0
			// reuses the "StartKind.AutoInvite" key.
			if (endkind == null) {
				Dictionary<string, int> map = new Dictionary<string, int>(8);
				map.Add(KindCode(9930), 0);
				map.Add(KindCode(16558), 1);
				map.Add(KindCode(65790), 2);
				map.Add(KindCode(65796), 3);
				map.Add(KindCode(273530), 4);
				map.Add(KindCode(117468), 5);
				map.Add(KindCode(117474), 6);
				map.Add(KindCode(245366), 7);
				endkind = map;
			}
			
			if (endkind.TryGetValue(tem, out i)) {
				switch (i) {
					case 0:
						s = tsr.Value("StartKind.AutoInvite");
						break;
						
					case 1:
						s = tsr.Value("EndKind.NotAutoInvite");
						break;
						
					case 2:
						s = tsr.Value("EndKind.UserAccess");
						break;
						
					case 3:
						s = tsr.Value("EndKind.VisitorExit");
						break;
						
					case 4:
						s = tsr.Value("EndKind.Dormancy");
						break;
						
					case 5:
						s = tsr.Value("EndKind.Timeout");
						break;
						
					case 6:
						s = tsr.Value("EndKind.GiveUp");
						break;
						
					case 7:
						s = tsr.Value("EndKind.Disturb");
						break;
				}
			}
			
			return s;
		}
	}
}
