/*
 * Handlers for the operator settings dialog. The close handler cancels and waits for the
 * background load before closing. The save handler checks the operator rows and copies the current
 * user's own row into the shared session data. It then writes the dataset as a compressed DiffGram
 * and hands it to loadWorker. The tree handler starts treeWorker for the selected node. The add
 * handler collects a unique name, appends a row with defaults, puts a node at the top of the tree
 * and may register a settings model. Both workers start only after the editing controls are
 * disabled and the progress bar and refreshTimer are switched on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using SolteTro.LR.CustomMade;

namespace SolteTro.LR.Dialog
{
	public partial class SetOperatorFrm : Form
	{
		/// <summary>
		/// Cancels any running load, then waits before closing the form. Any exception is
		/// swallowed, and the form then stays open.
		/// </summary>
		private void PollWorkerStatus(object a, EventArgs b)
		{
			try
			{
				if (loadWorker.IsBusy)
				{
					CancelBackgroundWork(loadWorker);
				}
				// Application.DoEvents keeps the UI thread pumping messages while it waits, so the
				// worker's completion can be processed on this thread.
				while (loadWorker.IsBusy)
				{
					Application.DoEvents();
				}
				CloseFormWindow(this);
			}
			catch
			{
			}
		}

		private void OnInitializeOperators(object a, EventArgs b)
		{
			try
			{
				InitializeOperators();
			}
			catch
			{
			}
		}

		private void LoadOperatorSettings(object a, EventArgs b)
		{
			try
			{
				// There are three outcomes. With no dataset changes and no pending flag, only a
				// message is shown. With no dataset changes but the flag set, the view is reset.
				// Otherwise the rows are checked and uploaded.
				if (!DataSetHasChanges(operatorsDS1) && !hasUnsavedChanges)
				{
					ShowMessage(GetSharedContext());
					return;
				}
				if (!DataSetHasChanges(operatorsDS1))
				{
					if (hasUnsavedChanges)
					{
						ResetView();
					}
					return;
				}
				// The checking pass over current rows has two rules. At least one row must carry
				// the k2 flag. A row whose name is locked must itself have k2, and the first row
				// that breaks this stops the save with a message naming it.
				bool hasKindK2 = false;
				DataRow[] rows = (DataRow[])SelectDataRows(GetOperatorsTable(operatorsDS1), "", "", DataViewRowState.CurrentRows);
				if (rows != null && rows.Length > 0)
				{
					foreach (DataRow row in rows)
					{
						SetOperatorFrm.operatorkind kind = (SetOperatorFrm.operatorkind)ParseLongValue(ReadRowField(row, DecodeString(179654)));
						// This is a bit test, so k2 combined with other flags still counts.
						if ((kind & SetOperatorFrm.operatorkind.k2) != 0)
						{
							hasKindK2 = true;
						}
						bool nameLocked = IsUserNameLocked(CheckStringValue(ReadRowField(row, DecodeString(29158))));
						if (nameLocked && (kind & SetOperatorFrm.operatorkind.k2) == 0)
						{
							ShowMessage(FormatText(DecodeString(179756), CheckStringValue(ReadRowField(row, DecodeString(29158)))));
							return;
						}
					}
				}
				if (!hasKindK2)
				{
					ShowMessage(GetOperatorDataSource());
					return;
				}
				// Editing stays disabled while the worker runs. statusMessage and refreshTimer
				// drive the status display.
				saveButton.Enabled = false;
				closeButton.Enabled = false;
				buttonPanel.Enabled = false;
				mainTabControl.Enabled = false;
				SetToolItemText(statusLabel, GetOperatorFilter());
				progressBar.Visible = true;
				progressBar.Value = 0;
				statusMessage = DecodeString(179852);
				refreshTimer.Enabled = true;
				// If the logged-in user's own row is in the table, the shared session values are
				// refreshed from it before upload.
				DataRow currentRow = (DataRow)FindOperatorByName(GetOperatorsTable(operatorsDS1), GetLoginName(GetCurrentUser()));
				if (currentRow != null)
				{
					bool changed = false;
					long kindValue = ParseLongValue(ReadRowField(currentRow, DecodeString(179654)));
					MainFrm mainForm = (MainFrm)GetOwnerForm(this);
					// A changed permission value revalidates the main form's purview. That change,
					// or a change to the friends or server-kinds text, triggers a single rebuild
					// of the main chat node.
					if (((PublicData)GetPublicData()).quanxianint != kindValue)
					{
						((PublicData)GetPublicData()).quanxianint = kindValue;
						ValidateMainFormPurview(mainForm);
						changed = true;
					}
					if (TextDiffers(((PublicData)GetPublicData()).friends, ReadRowField(currentRow, DecodeString(179672)).ToString())
					    || TextDiffers(((PublicData)GetPublicData()).serverkinds, ReadRowField(currentRow, DecodeString(164288)).ToString()))
					{
						((PublicData)GetPublicData()).friends = ReadRowField(currentRow, DecodeString(179672)).ToString();
						((PublicData)GetPublicData()).serverkinds = ReadRowField(currentRow, DecodeString(164288)).ToString();
						changed = true;
					}
					if (changed)
					{
						RebuildMainChatNode(mainForm);
					}
					// The upload size limit is overwritten only when this field is not empty.
					if (!IsTextEmpty(ReadRowField(currentRow, DecodeString(179864)).ToString()))
					{
						((PublicData)GetPublicData()).uploadfilemaxsize = ParseShort(ReadRowField(currentRow, DecodeString(179864)).ToString());
					}
				}
				MemoryStream xml = new MemoryStream();
				// DiffGram mode writes row states and original values alongside the current data,
				// not just the current rows. The compressed copy is passed as the worker argument.
				operatorsDS1.WriteXml(xml, XmlWriteMode.DiffGram);
				MemoryStream xmlZip = new MemoryStream();
				CompressStreams(xml, xmlZip);
				loadWorker.RunWorkerAsync(xmlZip);
			}
			catch (Exception ex)
			{
				LogException(ex);
			}
		}

		private void PopulateOperatorTree(object a, EventArgs b)
		{
			try
			{
				// The request is ignored silently while the save worker is busy.
				if (loadWorker.IsBusy)
				{
					return;
				}
				if (tvOList.SelectedNode == null)
				{
					ShowMessage(DecodeString(179888));
					return;
				}
				// Rows in the shared table that match the selected node's text are checked. If any
				// row's second column equals the given constant, the request is refused with a
				// message.
				DataRow[] array = (DataRow[])SelectDataRows(GetOperatorTable(((PublicData)GetPublicData()).ods),
					JoinThreeTexts(DecodeString(179910), tvOList.SelectedNode.Text, DecodeString(179936)));
				if (array.Length > 0)
				{
					foreach (DataRow row in array)
					{
						if (TextEquals(GetDataRowValue(row, 1).ToString(), DecodeString(6962)))
						{
							ShowMessage(DecodeString(179944));
							return;
						}
					}
				}
				saveButton.Enabled = false;
				closeButton.Enabled = false;
				buttonPanel.Enabled = false;
				mainTabControl.Enabled = false;
				progressBar.Visible = true;
				progressBar.Value = 0;
				statusMessage = DecodeString(179972);
				refreshTimer.Enabled = true;
				// The selected node's text is the worker argument.
				treeWorker.RunWorkerAsync(tvOList.SelectedNode.Text);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Shows OperatorEdit again and again until the entered name has no match in the table and
		/// does not contain the given substring. Cancelling the dialog returns with nothing
		/// changed.
		/// </summary>
		private void AddOperator(object a, EventArgs b)
		{
			SolteTro.LR.CustomMade.CustomMadeMethod.MrrSettingsModel settings = null;
			try
			{
				OperatorEdit val;
				while (true)
				{
					val = new OperatorEdit();
					if (!IsTextEmpty(GetCachedSessionInfo()))
					{
						SetControlCaption(val, GetCachedSessionInfo());
					}
					if (ShowFormDialog(val, this) != DialogResult.OK)
					{
						return;
					}
					if (CheckIntValue(ComputeDataTableValue(GetOperatorsTable(operatorsDS1), DecodeString(179996),
						JoinThreeTexts(DecodeString(117562), GetControlCaption(val.textBox1), DecodeString(64904)))) > 0)
					{
						ShowOwnedMessage(this, GetUserContext());
					}
					else if (CheckIntValue(ComputeDataTableValue(GetOperatorsTable(operatorsDS1), DecodeString(179996),
						JoinThreeTexts(DecodeString(117562), GetControlCaption(val.textBox1), DecodeString(64904)))) > 0)
					{
						ShowOwnedMessage(this, GetUserContext());
					}
					else if (FindTextIndex(TrimText(GetControlCaption(val.textBox1)), DecodeString(40778)) <= -1)
					{
						break;
					}
					else
					{
						ShowOwnedMessage(this, ReplaceText(GetSessionToken(), DecodeString(36730), DecodeString(40778)));
					}
				}
				// The new row gets the trimmed name and the password encrypted with the site id.
				// It also gets kind 705, a second field set to 20 and a fixed server-kinds text.
				DataRow val2 = (DataRow)CreateDataRow(GetOperatorsTable(operatorsDS1));
				SetRowField(val2, DecodeString(29158), TrimText(GetControlCaption(val.textBox1)));
				SetRowField(val2, DecodeString(180022), EncryptText(GetControlCaption(val.textBox2), PublicData.siteid));
				SetRowField(val2, DecodeString(179654), 705);
				SetRowField(val2, DecodeString(180042), 20);
				SetRowField(val2, DecodeString(164288), DecodeString(179540));
				AddDataRow(GetTableRows(GetOperatorsTable(operatorsDS1)), val2);
				TreeNode val4 = new TreeNode();
				SetTreeNodeName(val4, TrimText(GetControlCaption(val.textBox1)));
				SetTreeNodeText(val4, TrimText(GetControlCaption(val.textBox1)));
				SetTreeNodeTag(val4, TrimText(GetControlCaption(val.textBox1)));
				// 705 is binary 1011000001, so the 2 bit is clear. The new node therefore gets
				// image index 1 and an empty tooltip.
				bool flag2 = (ParseLongValue(ReadRowField(val2, DecodeString(179654))) & 2L) != 0L;
				SetTreeNodeImageIndex(val4, flag2 ? 0 : 1);
				SetTreeNodeImageIndex2(val4, flag2 ? 0 : 1);
				SetTreeNodeToolTip(val4, flag2 ? GetCurrentSession2() : "");
				// The node is inserted at the top and selected, then coloured with the highlight
				// colours.
				InsertTreeNode(GetTreeNodes(tvOList), 0, val4);
				tvOList.SelectedNode = val4;
				if (tvOList.SelectedNode != null)
				{
					SetTreeNodeForeColor(tvOList.SelectedNode, GetHighlightTextColor());
					SetTreeNodeBackColor(tvOList.SelectedNode, GetHighlightColor());
				}
				// Registration has its own try block, so a failure is only logged. The row and
				// node already added stay in place.
				try
				{
					if (IsMrrAndOperatorSite())
					{
						// The model holds the new name, an empty domain list and one default
						// department. It is appended to the shared mrrList and made the current
						// model.
						settings = new SolteTro.LR.CustomMade.CustomMadeMethod.MrrSettingsModel();
						SetMrrUserName(settings, GetTreeNodeText(val4));
						settings.domainList = new List<string>();
						settings.departmentIdList = new List<SolteTro.LR.CustomMade.CustomMadeMethod.MrrDepartment>();
						List<SolteTro.LR.CustomMade.CustomMadeMethod.MrrDepartment> val6 = settings.departmentIdList;
						SolteTro.LR.CustomMade.CustomMadeMethod.MrrDepartment val7 = new SolteTro.LR.CustomMade.CustomMadeMethod.MrrDepartment();
						SetMrrDepartmentId(val7, DecodeString(6962));
						SetMrrDepartmentName(val7, DecodeString(180060));
						val6.Add(val7);
						SolteTro.LR.CustomMade.CustomMadeMethod.mrrList.Add(settings);
						SolteTro.LR.CustomMade.CustomMadeMethod.mrrCurrentModel = settings;
					}
				}
				catch (Exception ex)
				{
					LogDebugText(JoinTexts(DecodeString(180068), ex.ToString()));
				}
			}
			catch
			{
			}
		}
	}
}
