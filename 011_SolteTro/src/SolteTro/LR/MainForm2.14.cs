using System;
using System.Collections.Specialized;
using System.Data;
using System.Runtime.CompilerServices;
using C1.Win.C1FlexGrid;

namespace SolteTro.LR
{
	public partial class MainForm2 : System.Windows.Forms.Form
	{
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		private void ShowCurrentSession()
		{
			PublicData data = Program.Data;
			DataRow row = data.ods.Sessions.Rows.Find(data.currentsessionid);
			SelectChat(row, null);
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		private bool bChatExists(StringCollection sc, string name)
		{
			// An absent or empty list, or no name, counts as a match so nothing is filtered out.
			if (sc == null || sc.Count == 0 || string.IsNullOrEmpty(name))
				return true;

			// The first entry is a mode marker, not a keyword. When it matches, the list excludes,
			// so a hit returns false and no hit returns true.
			bool exclude = sc[0] == Translations.s16558;

			for (int n = 1; n < sc.Count; n++)
			{
				string item = sc[n].Trim();
				if (string.IsNullOrEmpty(item))
					continue;
				// The match is an ordinal, case-sensitive substring test.
				if (name.IndexOf(item) > -1)
					return !exclude;
			}

			return exclude;
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		private bool bChatExists(string[] words, string text)
		{
			// Unlike the list overload, missing input here means no match.
			if (words == null || string.IsNullOrEmpty(text))
				return false;

			for (int index = 0; index < words.Length; index++)
			{
				string word = words[index].Trim();
				if (string.IsNullOrEmpty(word))
					continue;
				if (text.IndexOf(word) > -1)
					return true;
			}

			return false;
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public void FilterByMinute(bool rebuild)
		{
			int n;
			int index;

			// With no seconds filter, only the label is refreshed, and only on rebuild.
			if (Program.Settings.FilterSeconds == 0)
			{
				if (!rebuild)
					return;
				n = zi06iilCEiN.FindRow("ts_label", 0, 0, false, true, true);
				if (n <= -1)
					return;
				zi06iilCEiN[n, 1] = Translations.TimeFilter + "" + ((Program.Settings.FilterHours != 0 || Program.Settings.FilterSeconds != 0 || Program.Settings.FilterDays != 0) ? GetTimeFilterText() : "");
				return;
			}

			index = zi06iilCEiN.FindRow("ts", 0, 0, false, true, true);
			if (index < 0)
				return;

			// Redraw is turned off during bulk node changes and always restored in finally.
			zi06iilCEiN.Redraw = false;
			try
			{
				Node node = zi06iilCEiN.Rows[index].Node;
				Node child = node.GetNode(NodeTypeEnum.FirstChild);

				if (rebuild)
				{
					n = zi06iilCEiN.FindRow("ts_label", 0, 0, false, true, true);
					if (n > -1)
						zi06iilCEiN[n, 1] = Translations.TimeFilter + "" + ((Program.Settings.FilterHours != 0 || Program.Settings.FilterSeconds != 0 || Program.Settings.FilterDays != 0) ? GetTimeFilterText() : "");

					while (child != null)
					{
						child.RemoveNode();
						child = node.GetNode(NodeTypeEnum.FirstChild);
					}
				}

				string e;
				if (Program.Settings.FilterSeconds <= 0)
					e = "ts < '" + DateTime.Now.AddSeconds(Program.Settings.FilterSeconds).ToString("yyyy-MM-dd HH:mm:ss") + "'";
				else
					e = "" + DateTime.Now.AddSeconds(-Program.Settings.FilterSeconds).ToString("yyyy-MM-dd HH:mm:ss") + "'";

				DataRow[] dataRows = Program.Data.ods.Sessions.Select("" + e);
				// With no matching rows the existing children are left as they are.
				if (dataRows.Length == 0)
					return;

				child = node.GetNode(NodeTypeEnum.FirstChild);
				while (child != null)
				{
					// The next sibling is taken before RemoveNode, so walking on does not depend
					// on a node already detached.
					Node next = child.GetNode(NodeTypeEnum.NextSibling);
					object[] data = (object[])child.Data;
					TimeSpan timespan = DateTime.Now.Subtract(Convert.ToDateTime(data[4]));

					bool keep;
					// Reaching here FilterSeconds is never zero. A negative value keeps sessions
					// no older than its magnitude: at -600, a session 300 seconds old stays and
					// one 900 seconds old is dropped. A positive value keeps sessions at least
					// that old.
					if (Program.Settings.FilterSeconds <= 0)
						keep = -Program.Settings.FilterSeconds >= timespan.TotalSeconds;
					else
						keep = Program.Settings.FilterSeconds <= timespan.TotalSeconds;

					if (!keep)
						child.RemoveNode();

					child = next;
				}

				for (int i = 0; i < dataRows.Length; i++)
				{
					DoChatNode(dataRows[i]);
				}
			}
			finally
			{
				zi06iilCEiN.Redraw = true;
			}
		}
	}
}
