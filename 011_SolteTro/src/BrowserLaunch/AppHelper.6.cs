/*
 * Loads rows from a SQLite history database into a DataTable, maps DataTable rows onto objects by
 * property name, and runs the log-out and exit sequence. QueryTable builds a fixed six-column
 * table and fills it, under a history lock, from a query whose single parameter value is b.
 * ConvertToList and GetFirstOrDefault turn such tables into typed objects. ProcessLogOut confirms
 * the exit with the user, may offer chat transfer, records the log-out, and then either exits at
 * once or queues a task on the main form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Web;
using System.Windows.Forms;
using SolteTro.LR;
using SolteTro.LR.Dialog;

namespace BrowserLaunch
{
	internal partial class AppHelper
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static DataTable QueryTable(object a, object b)
		{
			// The schema is built before any early return, so callers get the same columns even
			// when no path is found or the query fails.
			DataTable dataTable = new DataTable();
			AddColumn(GetTableColumns(dataTable), ResolveString(14698), GetTypeFromHandle(GetTypeHandle(16777447)));
			AddColumn(GetTableColumns(dataTable), ResolveString(118840), GetTypeFromHandle(GetTypeHandle(16777447)));
			AddColumn(GetTableColumns(dataTable), ResolveString(60918), GetTypeFromHandle(GetTypeHandle(16777234)));
			AddColumn(GetTableColumns(dataTable), ResolveString(61160), GetTypeFromHandle(GetTypeHandle(16777365)));
			AddColumn(GetTableColumns(dataTable), ResolveString(61182), GetTypeFromHandle(GetTypeHandle(16777219)));
			AddColumn(GetTableColumns(dataTable), ResolveString(61202), GetTypeFromHandle(GetTypeHandle(16777219)));
			string text = (string)GetDbFilePath(true);
			SQLiteDataReader sQLiteDataReader = null;
			// An empty path returns the empty table without ever taking the history lock.
			if (IsTextEmpty(text))
			{
				return dataTable;
			}
			try
			{
				// The lock is entered inside the try, so the outer finally releases it on every
				// later path, including exceptions.
				EnterHistoryLock();
				SQLiteConnection sQLiteConnection = new SQLiteConnection((string)BuildConnectionString(text));
				try
				{
					OpenConnection(sQLiteConnection);
					SQLiteCommand sQLiteCommand = new SQLiteCommand(sQLiteConnection);
					try
					{
						// The value b is bound as a command parameter rather than spliced into the
						// command text.
						SQLiteParameter sQLiteParameter = new SQLiteParameter((string)ResolveString(358830), b);
						AddParameter(GetParameters(sQLiteCommand), sQLiteParameter);
						SetCommandText(sQLiteCommand, ResolveString(358842));
						// With CloseConnection, closing the reader also closes the connection, and
						// the finally blocks below dispose the command and connection as well.
						sQLiteDataReader = (SQLiteDataReader)ExecuteReader(sQLiteCommand, CommandBehavior.CloseConnection);
						LoadTable(dataTable, sQLiteDataReader);
					}
					finally
					{
						if (sQLiteCommand != null)
						{
							DisposeObject(sQLiteCommand);
						}
					}
				}
				finally
				{
					if (sQLiteConnection != null)
					{
						DisposeObject(sQLiteConnection);
					}
				}
			}
			catch (Exception ex)
			{
				// Errors are logged and swallowed, so a caller cannot tell a failed query from an
				// empty result.
				WriteLog(ConcatTwo(ResolveString(359038), ex.ToString()));
			}
			finally
			{
				ExitHistoryLock();
			}
			return dataTable;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static T GetFirstOrDefault<T>(object dataTable) where T : new()
		{
			List<T> list = ConvertToList<T>(dataTable);
			// ConvertToList returns null for a null or empty table, so both cases yield
			// default(T), which is null for reference types.
			if (list == null || list.Count <= 0)
			{
				return default(T);
			}

			return list[0];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static List<T> ConvertToList<T>(object pDt) where T : new()
		{
			List<T> list;
			DataTable table = (DataTable)pDt;
			if (table == null || table.Rows.Count == 0)
			{
				list = null;
			}
			else
			{
				list = new List<T>();
				// Public properties of T are matched to table columns by name, and columns with no
				// matching property are ignored.
				PropertyInfo[] properties = typeof(T).GetProperties();
				foreach (DataRow pDr in table.Rows)
				{
					T t = default(T);
					// For reference types default(T) is null, so each row gets a fresh instance.
					if (!(t != null))
					{
						t = Activator.CreateInstance<T>();
					}
					foreach (PropertyInfo propertyInfo in properties)
					{
						if (table.Columns.Contains(propertyInfo.Name))
						{
							object obj = pDr[propertyInfo.Name];
							// DBNull cells leave the property at its initial value.
							if (obj != DBNull.Value)
							{
								try
								{
									// When the property type's name equals the resolved resource
									// string, the cell text is HTML-decoded before assignment.
									if (propertyInfo.PropertyType.ToString() == Resources2.StringTable.GetString(359082))
									{
										propertyInfo.SetValue(t, HttpUtility.HtmlDecode(obj.ToString()), null);
									}
									else
									{
										// A value whose type does not fit the property throws, and
										// the empty catch skips just that property while still
										// adding the row.
										propertyInfo.SetValue(t, obj, null);
									}
								}
								catch
								{
								}
							}
						}
					}
					list.Add(t);
				}
			}
			return list;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ProcessLogOut(object a, bool b)
		{
			try
			{
				// Log-out proceeds only if this file beside the executable exists; otherwise the
				// user is asked whether to open a target.
				string @object = (string)ConcatTwo(GetStartupPath(), ResolveString(359112));
				if (FileExists(@object))
				{
					OperatingSystem operatingSystem = (OperatingSystem)GetOSVersion();
					// Only OS major version 6 or higher goes on; older versions just get a
					// message.
					if (GetMajorVersion(GetVersion(operatingSystem)) >= 6)
					{
						DialogResult dialogResult = DialogResult.None;
						try
						{
							// Confirmation is asked only when b is true and a form is given;
							// otherwise the exit counts as confirmed.
							if (b && a != null)
							{
								bool flag = false;
								bool flag2 = false;
								bool flag3 = false;
								try
								{
									// Chat-session and transfer checks default to false on
									// failure, and transfer ability is queried only when sessions
									// exist.
									flag3 = HasChatSessions(GetUserId(GetLoginInfo()));
								}
								catch
								{
								}
								try
								{
									if (flag3)
									{
										flag = CanTransferChats(GetUserId(GetLoginInfo()));
									}
								}
								catch
								{
								}
								try
								{
									// With the custom form, OK plus its deal status decides the
									// transfer; otherwise a Yes/No box defaulting to No is shown,
									// followed by a second transfer prompt.
									if (flag && flag3 && PublicData.IsOpenDealTransferChatBeforeLogOutSwitch && PublicData.DealTransferChatBeforeLogOutUseCustomMsgFormType)
									{
										CustomMessageBoxForExit customMessageBoxForExit = new CustomMessageBoxForExit((string)GetExitPromptText(), (string)GetExitPromptCaption());
										dialogResult = ShowDialogForm(customMessageBoxForExit);
										if (dialogResult == DialogResult.OK)
										{
											flag2 = GetDealStatus(customMessageBoxForExit);
										}
									}
									else
									{
										dialogResult = ShowMessageBox(a, GetExitPromptText(), GetExitPromptCaption(), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
										if (dialogResult == DialogResult.Yes && flag && flag3 && PublicData.IsOpenDealTransferChatBeforeLogOutSwitch && !PublicData.DealTransferChatBeforeLogOutUseCustomMsgFormType)
										{
											DialogResult transferResult = ShowMessageBox(a, GetTransferPromptText(), GetTransferPromptCaption(), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
											if (transferResult == DialogResult.Yes)
											{
												flag2 = true;
											}
										}
									}
								}
								catch
								{
								}
								try
								{
									// The modal transfer form appears only when every condition
									// holds and the user chose transfer.
									if (flag && flag3 && PublicData.IsOpenDealTransferChatBeforeLogOutSwitch && flag2)
									{
										TransferFrmForLogOut transferFrmForLogOut = new TransferFrmForLogOut((string)GetUserId(GetLoginInfo()), (string)ResolveString(38702), (MainFrm)a);
										ShowDialogForm(transferFrmForLogOut);
									}
								}
								catch
								{
								}
							}
							else
							{
								dialogResult = DialogResult.Yes;
							}
						}
						catch
						{
							// A failure anywhere in the confirmation stage still lets the exit go
							// ahead.
							dialogResult = DialogResult.Yes;
						}
						try
						{
							// Yes from the message box and OK from the custom form both count as
							// confirmation.
							if (dialogResult == DialogResult.Yes || dialogResult == DialogResult.OK)
							{
								if (a != null)
								{
									// The form is hidden and the exit flags are set before cleanup
									// starts.
									SetFormVisible(a, false);
									((MainFrm)a).systemShutdown = true;
									PublicData.Instance.IsExitApp = true;
								}
								string str = (string)FormatDateTime(GetNow());
								string text = (string)CombinePath(GetAppDataPath(), ResolveString(359152));
								// The timestamp file is written only when it is absent, so an
								// existing file keeps its first timestamp.
								if (!FileExists(text))
								{
									WriteAllText(text, ConcatTwo(str, ResolveString(28282)));
								}
								SaveLogOutRecord(@object, ConcatThree(GetCompanyId(GetLoginInfo()), ResolveString(57532), GetUserId(GetLoginInfo())));
								// flag4 decides whether this method exits the application itself.
								bool flag4 = true;
								if (b)
								{
									try
									{
										try
										{
											// Each cleanup step has its own try, so one failure
											// does not skip the others.
											StopTimer(((PublicData)GetPublicData()).updatechat);
										}
										catch
										{
										}
										try
										{
											CloseConnections();
										}
										catch
										{
										}
										try
										{
											if (HasFlag(OperationFlag.ExitCleanup))
											{
												// A nonzero online state flushes pending data, and
												// zero clears it.
												if (GetOnlineState(GetPublicData()) != 0)
												{
													FlushPendingData();
												}
												else
												{
													ClearPendingData();
												}
											}
										}
										catch
										{
										}
										if (a != null)
										{
											SaveChatStyle(GetLoginInfo(), ((PublicData)GetPublicData()).tempChatStyle);
											HttpRequestPM httpRequestPM = default(HttpRequestPM);
											httpRequestPM.cmd = (string)ResolveString(359178);
											httpRequestPM.otherdata = ResolveString(165914);
											// The log-out task is queued only once. Queuing it
											// clears flag4 and leaves the exit to the task list,
											// while an already-queued task means a direct exit.
											if (!ListContains(((MainFrm)a).TaskList, httpRequestPM))
											{
												AddToList(((MainFrm)a).TaskList, httpRequestPM);
												flag4 = false;
											}
											WriteTrace(FormatText(ResolveString(359194), EncodeText(GetUserId(GetLoginInfo()))));
										}
									}
									catch
									{
									}
								}
								// The direct exit runs when b is false, when no form is given,
								// when the task was already queued, or when the cleanup block
								// threw before flag4 was cleared.
								if (flag4)
								{
									WriteTrace(FormatText(ResolveString(359278), EncodeText(GetUserId(GetLoginInfo()))));
									ExitApplication();
								}
							}
						}
						catch
						{
						}
					}
					else
					{
						ShowMessage(ResolveString(359372));
					}
				}
				else
				{
					DialogResult dialogResult2 = ShowPrompt(ResolveString(359444), ResolveString(359540), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
					if (dialogResult2 == DialogResult.OK)
					{
						OpenTarget(ResolveString(359554));
					}
				}
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool TryGetRowValue(object a, ref string b)
		{
			bool result = false;
			// b is cleared first, so an empty input returns false with b empty.
			b = string.Empty;
			try
			{
				if (!IsTextEmpty(a))
				{
					object obj = GetFirstRow(a);
					if (obj != null)
					{
						result = TryGetColumnText((DataRow)obj, ref b);
					}
					else
					{
						result = false;
					}
				}
			}
			catch
			{
				// Any exception is reported as false.
				result = false;
			}
			return result;
		}
	}
}
