/*
 * Turns a JSON array of changes into rows of a data table, refreshes the main form's tree when its
 * selection matches this report, and hands a compressed, space-separated text copy of the changes
 * to a worker. GenerateReport first picks a report type and a per-website file path from
 * localPath, moving any file left at the older location into it, and records that file's last
 * write time. StartWorker2 instead passes the raw changes to a background worker that runs
 * WriteWorkbook and then BuildCompletionReport. Both methods use the changes field, and
 * GenerateReport also reads and writes cachedData, ReportType and LastWriteTicks.
 */
using SolteTro.LR;
using SolteTro.LR.DS;
using SolteTro.LR.Dialog;
using System;
using System.ComponentModel;
using System.Data;
using System.IO;

namespace App.Export
{
	internal partial class BindingHelpers
	{
		/// <summary>
		/// Any exception from the steps below goes to LogException and is not rethrown, so a
		/// failure partway leaves the rows and fields already set in place.
		/// </summary>
		private void GenerateReport()
		{
			string path = default(string);
			string legacyPath = default(string);
			FileInfo fileInfo = default(FileInfo);
			int index = default(int);
			DataRow row = default(DataRow);
			SetOperatorFrm.operatorkind operatorKind = default(SetOperatorFrm.operatorkind);
			MainFrm mainFrm = default(MainFrm);
			try
			{
				// Only two localPath values pick a branch; for any other value ReportType and
				// cachedData keep what they held before, and the file check below uses that older
				// path.
				if (AreStringsEqual(localPath, BoxInt(730494)))
				{
					ReportType = BoxInt(730986);
					// The base folder sits under the user's Personal (Documents) folder and is
					// created if it is absent.
					path = (string)CombinePath(GetSpecialFolderPath(Environment.SpecialFolder.Personal), BoxInt(37790), GetDefaultContext(), BoxInt(61692));
					if (!DirectoryExists(path))
					{
						EnsureDirectory(path);
					}
					// cachedData first holds the per-website subfolder, then is reused for the
					// full file path inside it.
					cachedData = ConcatThree(path, GetWebsiteId(GetAppSettings()), BoxInt(37790));
					if (!DirectoryExists(cachedData))
					{
						EnsureDirectory(cachedData);
					}
					// In this branch the file name also carries the login name; the second branch
					// leaves it out.
					cachedData = ConcatArray(new string[8]
					{
						(string)cachedData,
						(string)BoxInt(452806),
						(string)GetWebsiteId(GetAppSettings()),
						(string)BoxInt(45788),
						(string)GetLoginName(GetAppSettings()),
						(string)BoxInt(45788),
						(string)columnFormat,
						(string)BoxInt(151790)
					});
					// legacyPath is the same file name placed directly in the base folder, without
					// the website subfolder.
					legacyPath = (string)ConcatArray(new string[8]
					{
						path,
						(string)BoxInt(452806),
						(string)GetWebsiteId(GetAppSettings()),
						(string)BoxInt(45788),
						(string)GetLoginName(GetAppSettings()),
						(string)BoxInt(45788),
						(string)columnFormat,
						(string)BoxInt(151790)
					});
					// Moves an older file into the subfolder: the copy overwrites any file already
					// there, and the old file is deleted only after the copy returns.
					if (FileExists(legacyPath))
					{
						CopyFile(legacyPath, cachedData, true);
						DeleteFile(legacyPath);
					}
				}
				else if (AreStringsEqual(localPath, BoxInt(730532)))
				{
					ReportType = BoxInt(731014);
					path = (string)CombinePath(GetSpecialFolderPath(Environment.SpecialFolder.Personal), BoxInt(37790), GetDefaultContext(), BoxInt(61692));
					if (!DirectoryExists(path))
					{
						EnsureDirectory(path);
					}
					cachedData = ConcatThree(path, GetWebsiteId(GetAppSettings()), BoxInt(37790));
					if (!DirectoryExists(cachedData))
					{
						EnsureDirectory(cachedData);
					}
					cachedData = ConcatArray(new string[6]
					{
						(string)cachedData,
						(string)BoxInt(452806),
						(string)GetWebsiteId(GetAppSettings()),
						(string)BoxInt(45788),
						(string)columnFormat,
						(string)BoxInt(151790)
					});
					legacyPath = (string)ConcatArray(new string[6]
					{
						path,
						(string)BoxInt(452806),
						(string)GetWebsiteId(GetAppSettings()),
						(string)BoxInt(45788),
						(string)columnFormat,
						(string)BoxInt(151790)
					});
					if (FileExists(legacyPath))
					{
						CopyFile(legacyPath, cachedData, true);
						DeleteFile(legacyPath);
					}
				}
				// LastWriteTicks is 0 when no file exists at cachedData, otherwise the file's UTC
				// last write time in ticks.
				if (FileExists(cachedData))
				{
					fileInfo = new FileInfo((string)cachedData);
					LastWriteTicks = GetLastWriteTimeUtc(fileInfo).Ticks;
				}
				else
				{
					LastWriteTicks = 0L;
				}
				// Each change becomes one table row; three keys are always copied, three only when
				// non-empty, and one is URL-decoded before it is stored.
				for (index = 0; index < GetJsonCount(changes); index++)
				{
					row = (DataRow)CreateRow(GetCannValue(dataSet));
					SetRowValue(row, BoxInt(14698), GetJsonTokenItem(GetJsonArrayItem(changes, index), BoxInt(14698)).ToString());
					SetRowValue(row, BoxInt(29396), GetJsonTokenItem(GetJsonArrayItem(changes, index), BoxInt(29396)).ToString());
					SetRowValue(row, BoxInt(430454), GetJsonTokenItem(GetJsonArrayItem(changes, index), BoxInt(430454)).ToString());
					if (AreStringsDifferent(GetJsonTokenItem(GetJsonArrayItem(changes, index), BoxInt(430474)).ToString(), ""))
					{
						SetRowValue(row, BoxInt(430474), GetJsonTokenItem(GetJsonArrayItem(changes, index), BoxInt(430474)).ToString());
					}
					if (AreStringsDifferent(GetJsonTokenItem(GetJsonArrayItem(changes, index), BoxInt(430496)).ToString(), ""))
					{
						SetRowValue(row, BoxInt(430496), GetJsonTokenItem(GetJsonArrayItem(changes, index), BoxInt(430496)).ToString());
					}
					SetRowValue(row, BoxInt(1238), UrlDecodeText(GetJsonTokenItem(GetJsonArrayItem(changes, index), BoxInt(1238)).ToString()));
					if (AreStringsDifferent(GetJsonTokenItem(GetJsonArrayItem(changes, index), BoxInt(430508)).ToString(), ""))
					{
						SetRowValue(row, BoxInt(430508), GetJsonTokenItem(GetJsonArrayItem(changes, index), BoxInt(430508)).ToString());
					}
					AddRow(GetRows(GetCannValue(dataSet)), row);
				}
				operatorKind = (SetOperatorFrm.operatorkind)((PublicData)GetPublicDataInstance()).quanxianint;
				// The refresh is skipped only when the k2 purview check returns 0 and the
				// operator's permission bits include k30.
				bool skipRefresh = CheckOperatorPurview(SetOperatorFrm.operatorkind.k2) == 0L && (operatorKind & SetOperatorFrm.operatorkind.k30) != 0;
				if (!skipRefresh)
				{
					mainFrm = (MainFrm)mainForm;
					bool selectionChanged;
					// The selection counts as unchanged only when comboBox3 shows columnFormat and
					// comboBox2 is either at index 0 with the second branch's report type or at
					// index 1 with the first branch's. For example, index 0 with the first
					// branch's type, or index 2 with either type, counts as changed.
					if (!AreStringsEqual(GetSelectedValue(mainFrm.comboBox3).ToString(), columnFormat))
					{
						selectionChanged = true;
					}
					else if (GetSelectedIndex(mainFrm.comboBox2) == 0 && AreStringsEqual(ReportType, BoxInt(731014)))
					{
						selectionChanged = false;
					}
					else if (GetSelectedIndex(mainFrm.comboBox2) != 1)
					{
						selectionChanged = true;
					}
					else
					{
						selectionChanged = !AreStringsEqual(ReportType, BoxInt(730986));
					}
					// Only an unchanged selection publishes the data set to the shared public
					// data, clears comboBox1 and rebuilds the tree.
					if (!selectionChanged)
					{
						((PublicData)GetPublicDataInstance()).CannDS = (CannDS)dataSet;
						SetControlText(mainFrm.comboBox1, "");
						InitCannTree(mainFrm);
					}
				}
				MemoryStream memoryStream = new MemoryStream();
				StreamWriter streamWriter = new StreamWriter(memoryStream);
				char separator = ' ';
				// Writes one line per change: eight values joined by single spaces, all
				// URL-encoded except the key that was decoded into the row, which is written as
				// received, and with an empty sixth value.
				for (index = 0; index < GetJsonCount(changes); index++)
				{
					string line = "";
					object[] fields = new object[15];
					fields[0] = UrlEncodeText(GetJsonTokenItem(GetJsonArrayItem(changes, index), BoxInt(14698)).ToString());
					fields[1] = separator;
					fields[2] = UrlEncodeText(GetJsonTokenItem(GetJsonArrayItem(changes, index), BoxInt(29396)).ToString());
					fields[3] = separator;
					fields[4] = UrlEncodeText(GetJsonTokenItem(GetJsonArrayItem(changes, index), BoxInt(430454)).ToString());
					fields[5] = separator;
					fields[6] = UrlEncodeText(GetJsonTokenItem(GetJsonArrayItem(changes, index), BoxInt(430474)).ToString());
					fields[7] = separator;
					fields[8] = UrlEncodeText(GetJsonTokenItem(GetJsonArrayItem(changes, index), BoxInt(430496)).ToString());
					fields[9] = separator;
					fields[10] = UrlEncodeText("");
					fields[11] = separator;
					fields[12] = GetJsonTokenItem(GetJsonArrayItem(changes, index), BoxInt(1238)).ToString();
					fields[13] = separator;
					fields[14] = UrlEncodeText(GetJsonTokenItem(GetJsonArrayItem(changes, index), BoxInt(430508)).ToString());
					line = (string)ConcatObjects(fields);
					WriteLineText(streamWriter, line);
				}
				// Flushing pushes the writer's buffered text into memoryStream before it is
				// compressed into a second stream.
				FlushWriter(streamWriter);
				MemoryStream compressed = new MemoryStream();
				CompressStreams(memoryStream, compressed);
				// The worker receives the compressed stream and columnFormat together as one
				// two-element array.
				object[] arguments = new object[2];
				arguments[0] = compressed;
				arguments[1] = columnFormat;
				StartWorkerWithArgument(invokeTarget, arguments);
			}
			catch (Exception ex)
			{
				LogException(ex);
			}
		}

		/// <summary>
		/// Unlike GenerateReport, passes the unconverted changes to a new background worker;
		/// WriteWorkbook runs as its work and BuildCompletionReport runs when it finishes.
		/// </summary>
		private void StartWorker2()
		{
			BackgroundWorker backgroundWorker = new BackgroundWorker();
			AddDoWorkHandler(backgroundWorker, new DoWorkEventHandler(WriteWorkbook));
			AddRunWorkerCompletedHandler(backgroundWorker, new RunWorkerCompletedEventHandler(BuildCompletionReport));
			StartWorkerWithArgument(backgroundWorker, changes);
		}
	}
}
