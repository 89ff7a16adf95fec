/*
 * Regroups chat rows in zi06iilCEiN: RebuildChatNode clears the nodes, re-adds parents, then calls
 * DoChatNode on each "UserRemark" row with redraw off. DoChatNode_SetTop moves one user's node
 * under its parent only when chatheadImg is 5 on Win32NT.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Management;
using System.Runtime.CompilerServices;
using System.Web.Services;
using System.Windows.Forms;
using System.Xml.Serialization;
using C1.C1Zip;
using C1.Win.C1FlexGrid;
using Microsoft.Reporting.WinForms;
using mshtml;
using Newtonsoft.Json;
using Microsoft.VisualBasic;
using ICSharpCode.SharpZipLib.Zip;

namespace SolteTro.LR
{
	public partial class MainForm2 : Form
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DoChatNode_SetTop(DataRow dr)
		{
			try
			{
				string userId = dr["##userid"].ToString();
				// A DBNull chatheadImg becomes -1 before it goes to GetChatParentKey.
				int num = dr["chatheadImg"].Equals(DBNull.Value) ? -1 : (int)dr["chatheadImg"];
				string head = dr["head"].ToString();
				Node node = null;
				// Searches column 0 from row 0 for a case-insensitive full match; -1 means not
				// found and ends the method.
				int row = this.zi06iilCEiN.FindRow(userId, 0, 0, false, true, true);
				if (row > -1)
				{
					node = this.zi06iilCEiN.Rows[row].Node;
					if (node != null)
					{
						string text = (string)GetChatParentKey(head, num);
						if (!string.IsNullOrEmpty(text))
						{
							int row2 = this.zi06iilCEiN.FindRow(text, 0, 0, false, true, true);
							if (row2 > -1)
							{
								Node node2 = this.zi06iilCEiN.Rows[row2].Node;
								// For any other value the node stays put, even though both rows
								// were found.
								if (num == 5 && Environment.OSVersion.Platform == PlatformID.Win32NT)
								{
									node.Move(NodeMoveEnum.ChildOf, node2);
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// The caller gets a plain Exception carrying the original's full text.
				throw new Exception(ex.ToString());
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RebuildChatNode()
		{
			try
			{
				bool flag = this.zi06iilCEiN != null;
				if (flag)
				{
					ClearChatNodes();
					AddChatParentNodes(null, 0);
					this.zi06iilCEiN.Redraw = false;
					DataRow[] array = (DataRow[])((PublicData)Global.PublicData).ods.ExtendedProperties["UserRemark"];
					for (int num = 0; num < array.Length; num++)
					{
						DataRow dr = array[num];
						DoChatNode(dr);
					}
					this.zi06iilCEiN.Redraw = true;
					UpdateChatNodeCount();
				}
			}
			catch (Exception ex)
			{
				// Errors are logged here, not rethrown.
				WriteErrorLog("RebuildChatNode error: " + ex.ToString());
			}
		}
	}
}
