using LRAnalysis.Code;
using Net.HtmlUI;
using Chromium.Remote.Event;
using System;
using System.Linq;
using Chromium.WebBrowser;
using Chromium;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;

namespace LRAnalysis
{
	public partial class frmPriteTra : HtmlUIForm
	{
		#region 获取聊天类型
#if LRA_REPEAT
		/// <summary>
		/// 获取聊天类型
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void OnGetTalkTypes(Object sender, CfrV8HandlerExecuteEventArgs e)
		{
			Dictionary<int, string> yes = new Dictionary<int, string>();
			List<int> listTalkType = new List<int>();

			if (!string.IsNullOrEmpty(Properties.Settings.Default.TalkTypes))
			{
				string[] selected = Properties.Settings.Default.TalkTypes.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
				if (selected.Length != 0)
				{
					foreach (string item in selected)
					{
						int alias = 0;
						// A non-numeric entry is stored as 0 instead of being dropped.
						int.TryParse(item, out alias);
						listTalkType.Add(alias);
					}
				}
			}

			if (PublicClass.chatkinds.Length > 0)
			{
				// chatkinds holds "code,name" pairs split by '|', e.g. "3,Group|5,Private" gives
				// {3:"Group", 5:"Private"}. Pairs without a name are skipped, and for a repeated
				// code the first name wins.
				string[] defaultTypes = PublicClass.chatkinds.Split(new char[] { '|' });
				if (defaultTypes.Length != 0)
				{
					foreach (var item in defaultTypes)
					{
						var asArgs = item.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
						if (asArgs.Length < 2) continue;
						int acode = 0;
						int.TryParse(asArgs[0], out acode);
						string name = asArgs[1].Trim();
						if (!yes.ContainsKey(acode))
						{
							yes.Add(acode, name);
						}
					}
				}
			}

			string matchtype = String.Join("|", yes.Select(p => BuildTalkTypeItem(p, listTalkType)));
			// The joined list is wrapped in single quotes as a JS string literal. A name
			// containing a quote or a backslash would break the script.
			string pars = "'" + matchtype + "'";
			var frame = this.Chromium.Browser.GetFrame("reportFrame");
			// If the report page has no such frame yet, nothing is rendered.
			if (frame == null)
			{
				return;
			}
			frame.ExecuteJavaScript("renderMatchs(" + pars + ")");
		}
#endif

#if LRA_REPEAT
		/// <summary>
		/// 保存聊天类型
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void OnSaveTalkTypes(Object sender, CfrV8HandlerExecuteEventArgs e)
		{
			string str = "";
			if (e.Arguments.Length > 0)
			{
				str = e.Arguments[0].ToString();
			}
			// The page argument is saved as it is, and a call with no argument clears the setting.
			Properties.Settings.Default.TalkTypes = str;
			Properties.Settings.Default.Save();
			PublicClass.SaveUserConfig(PublicClass.websiteid);
		}
#endif

		#endregion

		#region 加载消息数据
		void OnGetMessageTypes(Object sender, CfrV8HandlerExecuteEventArgs e)
		{
			// Stored MessageTypes is two groups split by the ESC byte (27): message kinds first,
			// then chat type codes. Inside each group the items are split by the backspace byte
			// (8). A save from the page has to use the same two bytes, or the load below falls
			// back to nothing.
			string groupSeparator = Encoding.ASCII.GetString(new byte[] { 27 });
			string itemSeparator = Encoding.ASCII.GetString(new byte[] { 8 });
			List<int> msgtype = new List<int>();
			Dictionary<int, string> yes = new Dictionary<int, string>();
			List<int> listTalkType = new List<int>();

			if (!string.IsNullOrEmpty(Properties.Settings.Default.MessageTypes))
			{
				var parString = Properties.Settings.Default.MessageTypes.Split(groupSeparator.ToCharArray());
				// The string is only read when it holds exactly two groups. Any other shape leaves
				// both lists empty, and this differs from the all-kinds default used when
				// MessageTypes is empty.
				if (parString.Length == 2)
				{
					string[] printStr = parString[0].Split(itemSeparator.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
					foreach (string tmp in printStr)
					{
						int code = 0;
						// Only codes 1 to 10 are kept, each once. Zero, out-of-range and
						// non-numeric items are dropped.
						if (int.TryParse(tmp, out code) && code > 0 && code < 11 && !msgtype.Contains(code))
						{
							msgtype.Add(code);
						}
					}

					string[] printMath = parString[1].Split(itemSeparator.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
					if (printMath.Length != 0)
					{
						foreach (string tmp in printMath)
						{
							int alias = 0;
							// A failed parse still adds 0, so a bad entry becomes type code 0
							// instead of being skipped.
							int.TryParse(tmp, out alias);
							listTalkType.Add(alias);
						}
					}
				}
			}
			else
			{
				//0 图片、1 视频、2 红包、3 语音 、4 文件、5 转发图文、6 转发聊天、7 系统消息、8 正常消息、9 文本、10 转账
				for (int i = 1; i <= 10; i++)
				{
					msgtype.Add(i);
				}
			}

			if (PublicClass.chatkinds.Length > 0)
			{
				string[] defaultTypes = PublicClass.chatkinds.Split(new char[] { '|' });
				if (defaultTypes.Length != 0)
				{
					foreach (var item in defaultTypes)
					{
						var asArgs = item.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
						if (asArgs.Length < 2) continue;
						int acode = 0;
						int.TryParse(asArgs[0], out acode);
						string name = asArgs[1].Trim();
						if (!yes.ContainsKey(acode))
						{
							yes.Add(acode, name);
						}
					}
				}
			}

			string matchtype = string.Join("|", yes.Select(p => GetChatKindItem(p, listTalkType)));
			// Kinds are sent in ascending order whatever order they were stored in.
			var list = msgtype.OrderBy(p => p);
			string msgUrl = "'" + matchtype + "','" + string.Join("|", list.Select(p => p.ToString())) + "'";
			var frame = this.Chromium.Browser.GetFrame("reportFrame");
			if (frame == null)
			{
				return;
			}
			frame.ExecuteJavaScript("renderMessage(" + msgUrl + ")");
		}

		/// <summary>
		/// 保存消息类型
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void OnSaveMessageTypes(Object sender, CfrV8HandlerExecuteEventArgs e)
		{
			string str = "";
			if (e.Arguments.Length > 0)
			{
				str = e.Arguments[0].ToString();
			}
			Properties.Settings.Default.MessageTypes = str;
			Properties.Settings.Default.Save();
			PublicClass.SaveUserConfig(PublicClass.websiteid);
		}
		#endregion
	}
}
