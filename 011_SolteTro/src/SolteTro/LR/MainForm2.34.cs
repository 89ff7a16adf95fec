/*
 * Fills a C1FlexGrid tree from rows of a Controllers table and handles that grid's mouse, menu and
 * button events. buildControls adds one row per record and recurses to nest the matching records
 * beneath it. Hovering shows a tooltip built from each row's Size and Text cells. MouseDown moves
 * the selection to the clicked cell. The menu and button handlers then read the selected row's
 * column 0, look up its record and hand its Controllers text to EaI6igb6gqK. gIW6rtxQ9V5 and
 * Fjb6rVnlALu remember the last hovered cell, and PKh6f093bEw is the tooltip shared between hover
 * events.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OpenLiveCMS;
using LiveReceptionCoreAPIs.MiscUTILs;
using System.Data;
using LiveReceptionCoreAPIs.ReceptionLiveClasses;
using LiveReceptionCoreAPIs.CoreClasses.ClassCMSMN;
using LiveReceptionCoreAPIs.CoreClasses.ClassCMSMN.Public_Enums;
using Uc = OpenLiveCMS.app_cms_initializer.SharedVariables;
using Fc = LiveReceptionCoreAPIs.MiscUTILs.FileContorller;
using F_ = LiveReceptionCoreAPIs.CoreClasses.ClassCMSMN.FileController_;
using dbc = LiveReceptionCoreAPIs.MiscUTILs.DbController;
using ConfigurationManager = System.Configuration.ConfigurationManager;
using System.Drawing;
using SolteTro.Properties;
using ArabicSkins.Controllers;
using Q_Forms;
using LiveReceptionCoreAPIs.CoreClasses.ClassCMSMN.Controllers;
using static app.LiveReceptionCoreAPIs.CoreClasses.ConstStr;
using LiveReceptionCoreAPIs.CoreClasses.ClassCMSMN.Images;
using LiveReceptionCoreAPIs.ReceptionLiveClasses.Live.Class_Video;
using OpenLiveCMS.app_cms_initializer;
using CCL = Q_Forms.Cameras.CameraController;
using QC = Q_Forms.Const;
using SU = SolteTro.LR.SU;
using Newtonsoft.Json.Linq;
using LiveReceptionCoreAPIs.CoreClasses.ClassCMSMN.ImagesControllers;
using LiveReceptionCoreAPIs.CoreClasses.ClassCMSMN.Exceptions;
using AxWMPLib;
using WMPLib;
using C1.Win.C1FlexGrid;
using OLC = OpenLiveCMS.OpenLiveCMS;
namespace SolteTro.LR
{
	public partial class MainForm2
	{
		void buildControls (DataRow dr, Node nd)
		{
			int i,row,width,height;
			DataRow[] dra;
			DataRow rr;
			string parentID;
			// With a parent node the record becomes its last child. Without one it becomes a new
			// top-level node row.
			if (nd != null) {
				row = nd.AddNode(NodeTypeEnum.LastChild, dr[db_.Al_.CaptionA]).Row.Index;
			} else {
				// Rows.Count is read before Add, so it equals the index of the row being appended.
				// For example, 3 existing rows gives index 3.
				row = E5h6fmBkZBv.Rows.Count;
				E5h6fmBkZBv.Rows.Add();
				E5h6fmBkZBv.Rows[row].IsNode = true;
			}
			E5h6fmBkZBv.SetData(row, db_.Al_.iD_A9, dr[db_.Al_.iD_A9]);
			E5h6fmBkZBv.SetData(row, db_.Al_.CaptionA, dr[db_.Al_.CaptionA]);
			// A record with no Controllers text gets the header style and no Size or Text cells,
			// so hovering it shows no tooltip.
			if (dr[db_.Al_.Controllers].Equals(System.DBNull.Value) || string.IsNullOrEmpty(dr[db_.Al_.Controllers].ToString())) {
				E5h6fmBkZBv.Rows[row].Style = zi06iilCEiN.Styles[CellStyleEnum.SelectedRowHeader];
			}else{
				width = Convert.ToInt32(dr["Width"]);
				height = Convert.ToInt32(dr["Height"]);
				E5h6fmBkZBv.SetData(row, "Size", new Size(width, height));
				E5h6fmBkZBv.SetData(row, "Text", HtmlEdit2.HtmlToText(dr[db_.Al_.Controllers].ToString()));
				E5h6fmBkZBv.Rows[row].Style = zi06iilCEiN.Styles[CellStyleEnum.Subtotal0];
			}
			// "0" stands in for DBNull so the Select filter below stays a valid expression.
			if (dr[db_.Al_.iD_A9].Equals(System.DBNull.Value)) {
				parentID = "0";
			} else {
				parentID = dr[db_.Al_.iD_A9].ToString();
			}
			// Picks the records whose iD_a9 equals this row's value, sorted by Persent, and
			// recurses on each one with this row's node as parent. When there are no matches, the
			// recursion stops here.
			dra=AL.CannDS.Controllers.Select("iD_a9="+parentID,"Persent");
			if (dra.Length <= 0) {
				return;
			}
			for (i=0;i<dra.Length;i++)
			{
				rr=dra[i];
				buildControls (rr,E5h6fmBkZBv.Rows[row].Node);
			}
		}
		//--------------ToolTip_aGridControl_MouseMolve
		private void controlsGrid_MouseMove (object sender, MouseEventArgs e)
		{
			int row, col;
			string ns;
			// With tooltips turned off, any tooltip already on the grid is cleared.
			if (!Settings.Default.ShowToolTips) {
				PKh6f093bEw.SetToolTip (E5h6fmBkZBv, null);
				return;
			}
			try {
				string s = null;
				if (e.Button == MouseButtons.None) {
					row = E5h6fmBkZBv.MouseRow;
					col = E5h6fmBkZBv.MouseCol;
					// The remembered cell lets repeated moves inside the same cell skip rebuilding
					// the tooltip.
					if (row == gIW6rtxQ9V5 && col == Fjb6rVnlALu) {
						return;
					}
					gIW6rtxQ9V5 = row;
					Fjb6rVnlALu = col;
					if (row > -1 && col > -1 && row >= E5h6fmBkZBv.Rows.Fixed && row < E5h6fmBkZBv.Rows.Count) {
						if (E5h6fmBkZBv.GetData (row, "Size") != null && !string.IsNullOrEmpty (E5h6fmBkZBv.GetData (row, "Size").ToString ())) {
							s = s + Resources.SizeLabel + E5h6fmBkZBv.GetData (row, "Size").ToString () + "\n";
						}
						if (E5h6fmBkZBv.GetData (row, "Text") != null && !string.IsNullOrEmpty (E5h6fmBkZBv.GetData (row, "Text").ToString ())) {
							s = s + Resources.TextLabel + "\n";
							ns = E5h6fmBkZBv.GetData (row, "Text").ToString ();
							// Long text is split into 30-character lines. For example, 65
							// characters become lines of 30, 30 and 5.
							while (ns.Length > 30) {
								s = s + ns.Substring (0, 30) + "\n";
								ns = ns.Remove (0, 30);
							}
							s = s + ns;
						}
					}
				}
				// The tooltip is only created once there is text to show. While a mouse button is
				// held, s stays null, which clears an existing tooltip.
				if (s != null && PKh6f093bEw == null) {
					PKh6f093bEw = new System.Windows.Forms.ToolTip ();
				}
				// SetToolTip runs only when the text has changed.
				if (PKh6f093bEw != null && PKh6f093bEw.GetToolTip (E5h6fmBkZBv) != s) {
					PKh6f093bEw.SetToolTip (E5h6fmBkZBv, s);
				}
			} catch (Exception SXd) {
				PStUtits.UTShowMessageBoxError ("Exception:\n" + SXd.ToString ());
			}
		}
		private void editControllerMenuItem_Click (object sender, EventArgs e)
		{
			int row;
			System.Data.DataRow dr;
			// A grid holding a single row is treated as having nothing to act on.
			if (E5h6fmBkZBv.Rows.Count == 1) {
				return;
			}
			if (E5h6fmBkZBv.RowSel >= E5h6fmBkZBv.Rows.Fixed && E5h6fmBkZBv.RowSel < E5h6fmBkZBv.Rows.Count) {
				// Column 0 of the selected row is the key that is looked up.
				row = Convert.ToInt32 (E5h6fmBkZBv.GetData (E5h6fmBkZBv.RowSel, 0));
				dr = (System.Data.DataRow)AL.CannDS.Controllers.GetAL4byAL6_A9int (row);
				EaI6igb6gqK.thisController = dr [db_.Al_.Controllers].ToString ();
				EaI6igb6gqK.buttonEnabled ();
			}
		}
		private void controlsGrid_MouseDown (object sender, MouseEventArgs e)
		{
			C1.Win.C1FlexGrid.HitTestInfo ht = E5h6fmBkZBv.HitTest (e.X, e.Y);
			// Moves the selection to the cell under the pointer, so RowSel names the clicked row
			// when the menu opens and its handlers run.
			E5h6fmBkZBv.Select (ht.Row, ht.Column);
		}
		private void controlsMenu_Opening (object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The menu opens only for a selected row inside the grid's range that has a non-empty
			// column 0.
			if (E5h6fmBkZBv.Rows.Count != 1 && E5h6fmBkZBv.RowSel >= E5h6fmBkZBv.Rows.Fixed) {
				if (E5h6fmBkZBv.RowSel < E5h6fmBkZBv.Rows.Count) {
					if (E5h6fmBkZBv.GetData (E5h6fmBkZBv.RowSel, 0) != null && !string.IsNullOrEmpty (E5h6fmBkZBv.GetData (E5h6fmBkZBv.RowSel, 0).ToString ())) {
						// For such a row, the menu is allowed only while planeText is true.
						e.Cancel = !EaI6igb6gqK.planeText;
					} else {
						e.Cancel = true;
					}
				} else {
					e.Cancel = true;
				}
			} else {
				e.Cancel = true;
			}
		}
		private void controllerButton_Click (object sender, EventArgs e)
		{
			int row;
			System.Data.DataRow dr;
			if (E5h6fmBkZBv.Rows.Count == 1) {
				return;
			}
			if (E5h6fmBkZBv.RowSel >= E5h6fmBkZBv.Rows.Fixed && E5h6fmBkZBv.RowSel < E5h6fmBkZBv.Rows.Count) {
				row = Convert.ToInt32 (E5h6fmBkZBv.GetData (E5h6fmBkZBv.RowSel, 0));
				dr = (System.Data.DataRow)AL.CannDS.Controllers.GetAL4byAL6_A9int (row);
				EaI6igb6gqK.thisController = dr [db_.Al_.Controllers].ToString ();
				// Selects the same record as the edit handler, then calls clearLog instead of
				// buttonEnabled.
				EaI6igb6gqK.clearLog ();
			}
		}
		private void openControllerButton_Click (object sender, EventArgs e)
		{
			int row;
			System.Data.DataRow dr;
			if (E5h6fmBkZBv.Rows.Count == 1) {
				return;
			}
			if (E5h6fmBkZBv.RowSel >= E5h6fmBkZBv.Rows.Fixed && E5h6fmBkZBv.RowSel < E5h6fmBkZBv.Rows.Count) {
				row = Convert.ToInt32 (E5h6fmBkZBv.GetData (E5h6fmBkZBv.RowSel, 0));
				dr = (System.Data.DataRow)AL.CannDS.Controllers.GetAL4byAL6_A9int (row);
				EaI6igb6gqK.thisController = dr [db_.Al_.Controllers].ToString ();
				EaI6igb6gqK.buttonEnabled ();
			}
		}
	}
}
