/*
 * Helper objects for FrmJSAPI_Sys that carry state between the form and its Excel import and
 * export routines. The import reads a user-chosen .xls into a DataTable, turns each row into a
 * JObject and adds the collected JArray under "data". The export writes a JArray to an .xls, with
 * a header row taken from the first element's keys. Results come back through flag and code fields
 * on the shared holder objects, not through return values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace LRSystemConfig
{
	internal partial class FrmJSAPI_Sys
	{
		private sealed partial class r
		{
		}

		private sealed class u
		{
			public string foldPath;

			public FrmJSAPI_Sys.r cv;

			internal void cw()
			{
				OpenFileDialog openFileDialog = new OpenFileDialog();
				openFileDialog.Filter = "Excel File(*.xls)|*.xls";
				// On cancel, resStr is set to true and nase to 2, so the caller sees the routine
				// as finished and can tell a cancel from an import.
				if (openFileDialog.ShowDialog() != DialogResult.OK)
				{
					cv.resStr = true;
					cv.nase = 2;
					return;
				}
				foldPath = openFileDialog.FileName;
				if (string.IsNullOrEmpty(foldPath))
				{
					return;
				}
				DataTable dataTable = NPOIHelper.Import_Ext(foldPath);
				if (dataTable == null || dataTable.Rows.Count == 0)
				{
					return;
				}
				foreach (DataRow dataRow in dataTable.Rows)
				{
					// The columns are checked on every row. If the ID is empty or any of the six
					// columns is missing, the row is skipped and nase becomes 1, while other valid
					// rows still import.
					bool invalidRow = !dataTable.Columns.Contains("ID")
						|| dataRow["ID"] == null
						|| string.IsNullOrEmpty(dataRow["ID"].ToString())
						|| !dataTable.Columns.Contains("UrlName")
						|| !dataTable.Columns.Contains("Url")
						|| !dataTable.Columns.Contains("SearchKey")
						|| !dataTable.Columns.Contains("ConsumePrice")
						|| !dataTable.Columns.Contains("Icons");
					if (invalidRow)
					{
						cv.nase = 1;
						continue;
					}
					JObject jobject = new JObject();
					jobject.Add("ID", dataRow["ID"].ToString());
					jobject.Add("UrlName", dataRow["UrlName"].ToString());
					jobject.Add("Url", dataRow["Url"].ToString());
					jobject.Add("SearchKey", dataRow["SearchKey"].ToString());
					jobject.Add("ConsumePrice", dataRow["ConsumePrice"].ToString());
					jobject.Add("Icons", dataRow["Icons"].ToString());
					cv.ja.Add(jobject);
				}
				((JObject)cv.obj).Add("data", cv.ja);
				cv.resStr = true;
			}
		}

		private sealed class v
		{
			public NPOIHelper poiHelper;

			public JArray ja;

			public int code;
		}

		private sealed class w
		{
			public string foldPath;

			public FrmJSAPI_Sys.v cx;

			internal void cy()
			{
				SaveFileDialog saveFileDialog = new SaveFileDialog();
				saveFileDialog.Filter = "Excel File(*.xls)|*.xls";
				saveFileDialog.FileName = "搜索引擎关键词.xls";
				if (saveFileDialog.ShowDialog() != DialogResult.OK)
				{
					cx.code = 2;
					return;
				}
				foldPath = saveFileDialog.FileName;
				if (string.IsNullOrEmpty(foldPath))
				{
					return;
				}
				cx.poiHelper.SaveFile = foldPath;
				int num = 0;
				// Header cells come from ja[0]'s keys, so ja needs at least one element. Data rows
				// start at row 1 and follow each element's key order, so columns line up only when
				// all elements share that order.
				foreach (KeyValuePair<string, JToken> keyValuePair in JObject.Parse(cx.ja[0].ToString()))
				{
					cx.poiHelper.WriteToCell("sheet1", 0, num, keyValuePair.Key.ToString());
					num++;
				}
				for (int i = 0; i < cx.ja.Count; i++)
				{
					num = 0;
					foreach (KeyValuePair<string, JToken> keyValuePair in JObject.Parse(cx.ja[i].ToString()))
					{
						cx.poiHelper.WriteToCell("sheet1", i + 1, num, keyValuePair.Value.ToString());
						num++;
					}
				}
				// code becomes 0 only if the save succeeds. On failure the error is logged and
				// code keeps its earlier value.
				try
				{
					cx.poiHelper.SaveAsFile();
					cx.code = 0;
				}
				catch (Exception ex)
				{
					MyDeBug.debug("搜索引擎关键词导出：" + ex.ToString());
				}
			}
		}

		private sealed class x
		{
			public string strStrTime;

			public string strEndTime;
		}

		private sealed partial class y
		{
			public string foldPath;

			public FrmJSAPI_Sys.x cz;
		}
	}
}
