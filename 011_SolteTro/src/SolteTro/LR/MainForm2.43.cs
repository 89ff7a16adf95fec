/*
 * Handles main-window menu commands: it builds the window title from host settings and the machine
 * name, launches a setup program with a command line made from host data, and opens or reactivates
 * child windows for reports, configuration logs, chat records and contacts. Both setup handlers
 * probe two registry locations in turn through CheckRegisterValue, start the program tied to the
 * first match, and otherwise pass the command line to RegCmd. The chat-node mode handlers store
 * the new mode in the shared Hostinfo, save it and rebuild the chat nodes, doing nothing when the
 * mode is unchanged.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.Win32;
using SolteTro.LR.Dialog;
using SolteTro.LR.WXReport;
namespace SolteTro.LR
{
	public partial class MainForm2 : System.Windows.Forms.Form
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ReSetWinText()
		{
			string text = "";
			// The title is the kind, pzjgmc and pzjgid joined by " - ", for example "A - B - C".
			Text = PublicData.Get_Webapp_kind() + " - " + PublicData.Get_Hostinfo_pzjgmc() + " - " + PublicData.Get_Hostinfo_pzjgid();
			text = Environment.MachineName;
			// The machine name is appended only when non-empty, so "A - B - C" on machine "PC1"
			// becomes "A - B - C - PC1".
			Text = Text + ((!string.IsNullOrEmpty(text)) ? (" - " + text) : "");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool CheckRegisterValue(string Key)
		{
			bool result = false;
			try
			{
				// The key is opened read-only under HKEY_LOCAL_MACHINE, and OpenSubKey returns
				// null when the subkey does not exist.
				using (RegistryKey registryKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\" + Key.ToString() + "\\InetLoader\\IEFEATURE", writable: false))
				{
					if (registryKey != null)
					{
						string empty = string.Empty;
						// An empty value name selects the key's default value, and GetValueKind
						// throws when that value is absent, which lands in the catch.
						if (registryKey.GetValueKind(empty) == RegistryValueKind.String)
						{
							result = true;
						}
					}
				}
			}
			catch
			{
				// Any exception, such as a missing value or denied access, counts as not found.
				result = false;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void 默认检查和设置ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The six parts are fixed fragments interleaved with pzjgmc, the serial number and the
			// encoded pzjgid.
			string cmdLine = string.Concat(new string[6]
			{
				PublicData.GetString(255046),
				PublicData.Get_Hostinfo_pzjgmc(),
				PublicData.GetString(18626),
				PublicData.Instance.sn,
				PublicData.GetString(255150),
				PublicData.EncodeParam(PublicData.Get_Hostinfo_pzjgid())
			});
			try
			{
				// The second location is probed only when the first one fails.
				string key = PublicData.GetString(193484);
				if (CheckRegisterValue(key))
				{
					StartProgram(PublicData.GetString(193500), cmdLine);
					return;
				}
				key = PublicData.GetString(193524);
				if (CheckRegisterValue(key))
				{
					StartProgram(PublicData.GetString(193542), cmdLine);
					return;
				}
			}
			catch
			{
				// StartProgram also runs inside the try, so a failed launch falls back to RegCmd
				// as well.
				RegCmd(cmdLine);
				return;
			}
			// Reached when neither registry location matched.
			RegCmd(cmdLine);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void 检查和设置当前网页ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Built the same way as the default handler's command line, differing only in the
			// leading fragment.
			string text = string.Concat(new string[6]
			{
				PublicData.GetString(255170),
				PublicData.Get_Hostinfo_pzjgmc(),
				PublicData.GetString(18626),
				PublicData.Instance.sn,
				PublicData.GetString(255150),
				PublicData.EncodeParam(PublicData.Get_Hostinfo_pzjgid())
			});
			try
			{
				string key = PublicData.GetString(193484);
				if (CheckRegisterValue(key))
				{
					StartProgram(PublicData.GetString(193500), text);
					return;
				}
				key = PublicData.GetString(193524);
				if (CheckRegisterValue(key))
				{
					StartProgram(PublicData.GetString(193542), text);
					return;
				}
			}
			catch
			{
				RegCmd(text);
				return;
			}
			RegCmd(text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void 数据补发ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// An existing child with the matching name is brought forward instead of opening a
			// duplicate.
			for (int i = 0; i < base.MdiChildren.Length; i++)
			{
				if (base.MdiChildren[i].Name == PublicData.GetString(255016))
				{
					base.MdiChildren[i].Activate();
					base.MdiChildren[i].BringToFront();
					base.MdiChildren[i].Focus();
					return;
				}
			}
			new ReportMain().Show();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void 配置日志ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < base.MdiChildren.Length; i++)
			{
				if (base.MdiChildren[i].Name == PublicData.GetString(203668))
				{
					base.MdiChildren[i].Activate();
					base.MdiChildren[i].BringToFront();
					base.MdiChildren[i].Focus();
					return;
				}
			}
			new frmConfigLog().MdiParent = this;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void 聊天记录ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Authorization is asked only when history_must_wx is set, and once granted the flag
			// stays true, so later clicks skip the dialog; cancelling aborts opening.
			if (PublicData.Instance.history_must_wx && !HistoryAuthState.Authorized)
			{
				if (new frmWXHistoryAuth().ShowDialog() != DialogResult.OK)
				{
					return;
				}
				HistoryAuthState.Authorized = true;
			}
			// All open forms of the application are searched, not only MDI children.
			for (int i = 0; i < Application.OpenForms.Count; i++)
			{
				if (Application.OpenForms[i].Name == PublicData.GetString(249518))
				{
					Application.OpenForms[i].Activate();
					Application.OpenForms[i].BringToFront();
					Application.OpenForms[i].Focus();
					return;
				}
			}
			RecordsSqlite recordsSqlite = new RecordsSqlite();
			string currentName = GlobalValues.currentChatName;
			recordsSqlite.currentName = currentName;
			// The current chat name is set on the form and on Hostinfo before InitData runs.
			PublicData.Hostinfo.currentName = currentName;
			recordsSqlite.radiokind = 14;
			recordsSqlite.InitData();
			recordsSqlite.Show();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void 设置联系人ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SetContact setContact = null;
			for (int i = 0; i < Application.OpenForms.Count; i++)
			{
				if (Application.OpenForms[i].Name == PublicData.GetString(192520))
				{
					setContact = Application.OpenForms[i] as SetContact;
					setContact.Activate();
					setContact.BringToFront();
					setContact.Focus();
					return;
				}
			}
			setContact = new SetContact();
			setContact.MdiParent = this;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ChatNodeMode0ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Returning early avoids saving and rebuilding when the mode is already selected.
			if (PublicData.Hostinfo.chatNodeMode == 0)
			{
				return;
			}
			PublicData.Hostinfo.chatNodeMode = 0;
			// The mode is saved before the rebuild, so the stored setting matches what is
			// displayed.
			PublicData.SaveHostinfo(PublicData.Get_Hostinfo_pzjgmc());
			RebuildChatNode();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ChatNodeMode1ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (PublicData.Hostinfo.chatNodeMode == 1)
			{
				return;
			}
			PublicData.Hostinfo.chatNodeMode = 1;
			PublicData.SaveHostinfo(PublicData.Get_Hostinfo_pzjgmc());
			RebuildChatNode();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ChatNodeMode2ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (PublicData.Hostinfo.chatNodeMode == 2)
			{
				return;
			}
			PublicData.Hostinfo.chatNodeMode = 2;
			PublicData.SaveHostinfo(PublicData.Get_Hostinfo_pzjgmc());
			RebuildChatNode();
		}
	}
}
