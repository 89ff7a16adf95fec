/*
 * Holds small state objects for file dialogs and QuickReply filters. Each dialog state opens an
 * Open or Save dialog and either stores the chosen path in foldPath or sets a cancel flag. The
 * caller then reads one of these two results. The matcher classes test a QuickReply by both title
 * and parent id. ExportDialogState writes its cancel flag into a separate CancelState, which must
 * be assigned before ChooseSaveFile runs.
 */
using Net.HtmlUI;
using Newtonsoft.Json.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System.Data.SQLite;
using System.IO;
using System.Management;
using System.Security.Cryptography;
using System.Web;
using System.Windows.Forms;

namespace LRSystemConfig
{
	internal partial class FrmJSAPI_Sys
	{
		private sealed partial class ai
		{
			/// <summary>
			/// Casts without checking the type, so passing anything other than a FileDialog throws
			/// InvalidCastException.
			/// </summary>
			internal static void SetFilter(object dialog, object filter)
			{
				((FileDialog)dialog).Filter = (string)filter;
			}

			internal static DialogResult ShowDialog(object dialog)
			{
				return ((CommonDialog)dialog).ShowDialog();
			}

			internal static object GetFileName(object dialog)
			{
				return ((FileDialog)dialog).FileName;
			}
		}

		private sealed class TypeReplyMatcher
		{
			public string strTypeName;

			public ai parent;

			/// <summary>
			/// True only when the title equals strTypeName and the parentid equals parent.bigid,
			/// which is read at call time; parent must not be null.
			/// </summary>
			internal bool Matches(QuickReply p)
			{
				return p.title == this.strTypeName && p.parentid == this.parent.bigid;
			}

			/// <summary>
			/// Performs the same test as Matches.
			/// </summary>
			internal bool MatchesAgain(QuickReply p)
			{
				return p.title == this.strTypeName && p.parentid == this.parent.bigid;
			}
		}

		private sealed class ImportDialogState
		{
			public string foldPath;

			public bool isCancel;

			public int bigid;

			internal void ChooseImportFile()
			{
				OpenFileDialog dialog = new OpenFileDialog();
				dialog.Filter = "Excel File(*.xls)|*.xls";
				// Any result other than OK leaves foldPath unchanged and sets isCancel instead.
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					this.foldPath = dialog.FileName;
					return;
				}
				this.isCancel = true;
			}
		}

		private sealed class ImportReplyMatcher
		{
			public string strTypeName;

			public ImportDialogState parent;

			internal bool Matches(QuickReply p)
			{
				return p.title == this.strTypeName && p.parentid == this.parent.bigid;
			}

			internal bool MatchesAgain(QuickReply p)
			{
				return p.title == this.strTypeName && p.parentid == this.parent.bigid;
			}
		}

		private sealed class OpenExcelDialogState
		{
			public string foldPath;

			public bool isCancel;

			internal void ChooseExcelFile()
			{
				OpenFileDialog dialog = new OpenFileDialog();
				// Lists two entries, so with the default FilterIndex of 1 the dialog first shows
				// only .xlsx files.
				dialog.Filter = "Excel File(*.xlsx)|*.xlsx|Excel File(*.xls)|*.xls";
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					this.foldPath = dialog.FileName;
					return;
				}
				this.isCancel = true;
			}
		}

		private sealed class CancelState
		{
			public bool isCancel;
		}

		private sealed class ExportDialogState
		{
			public string foldPath;

			public CancelState cancelState;

			internal void ChooseSaveFile()
			{
				SaveFileDialog dialog = new SaveFileDialog();
				dialog.Filter = "Excel File(*.xls)|*.xls";
				// Pre-fills a suggested name that the user can change.
				dialog.FileName = "CannFile.xls";
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					this.foldPath = dialog.FileName;
					return;
				}
				// Throws NullReferenceException if cancelState was never assigned.
				this.cancelState.isCancel = true;
			}
		}
	}
}
