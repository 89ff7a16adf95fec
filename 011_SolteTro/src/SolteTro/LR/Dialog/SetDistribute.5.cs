/*
 * Event handlers for a dialog that edits a DataSet (YtdEqaNk9C6) and hands it to a
 * BackgroundWorker (UbMEqgVKUhx). The start handler copies checkbox choices into hUsEqrwnbvD and
 * renumbers the order column of rows listed in GlkE6zJeR55. It then disables the input buttons,
 * serializes the DataSet, and starts the worker with the result. The text-box handlers filter that
 * list, and the selection handler writes option flags into the selected row.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SolteTro.LR;

namespace SolteTro.LR.Dialog
{
	public partial class SetDistribute : Form
	{
		/// <summary>
		/// Waits for the worker to stop before closing the form. IsBusy only turns false once the
		/// worker's completion is marshalled back to the UI thread, so without Application.DoEvents
		/// this loop would never end.
		/// </summary>
		private void dQuE6FFjjXd(object sender, EventArgs e)
		{
			if (UbMEqgVKUhx.IsBusy)
			{
				UbMEqgVKUhx.CancelAsync();
			}
			while (UbMEqgVKUhx.IsBusy)
			{
				Application.DoEvents();
			}
			Close();
		}

		private void bSeE6LGca1r(object sender, EventArgs e)
		{
			try
			{
				// Colors are joined with the 26760 string before and after each one. checkIndex
				// advances only on non-empty entries, so list item n maps to the nth non-empty
				// color. For example, {"A","","B"} with both items checked gives sep+A+sep+B+sep.
				if (zt2EqiiOpyI)
				{
					string colors = (string)QTXClQCRrOZwwwkecSlo(26760);
					PublicData data = (PublicData)caDVEvC92sy7jI1ruspp();
					if (data.colorkinds0 != null)
					{
						int checkIndex = 0;
						for (int index = 0; index < data.colorkinds0.Length; index++)
						{
							if (string.IsNullOrEmpty(data.colorkinds0[index]))
							{
								continue;
							}
							if (checkIndex < CnvEqhrW2SS.Items.Count && CnvEqhrW2SS.GetItemChecked(checkIndex))
							{
								colors = colors + data.colorkinds0[index] + (string)QTXClQCRrOZwwwkecSlo(26760);
							}
							checkIndex++;
						}
					}
					hUsEqrwnbvD[QTXClQCRrOZwwwkecSlo(425252)] = colors;
					hUsEqrwnbvD[QTXClQCRrOZwwwkecSlo(425196)] = A4XE63dgB70.Checked ? QTXClQCRrOZwwwkecSlo(16558) : QTXClQCRrOZwwwkecSlo(9930);
					hUsEqrwnbvD[QTXClQCRrOZwwwkecSlo(425314)] = Y87Eq1kCuoD.Checked ? QTXClQCRrOZwwwkecSlo(16558) : QTXClQCRrOZwwwkecSlo(9930);
					hUsEqrwnbvD[QTXClQCRrOZwwwkecSlo(425372)] = y10EqBwJf7F.Checked ? QTXClQCRrOZwwwkecSlo(16558) : QTXClQCRrOZwwwkecSlo(9930);
				}
				else
				{
					hUsEqrwnbvD[QTXClQCRrOZwwwkecSlo(425196)] = QTXClQCRrOZwwwkecSlo(16558);
					if (vHLEquAn10b.Visible)
					{
						hUsEqrwnbvD[QTXClQCRrOZwwwkecSlo(425314)] = vHLEquAn10b.Checked ? QTXClQCRrOZwwwkecSlo(16558) : QTXClQCRrOZwwwkecSlo(9930);
					}
				}

				// The loops below renumber the order column. The first loop walks the list
				// bottom-up and gives rows with a positive order 1, 2, 3 and so on. The second
				// walks top-down and gives the other rows -1, -2 and so on. For example, items X,
				// Y, Z with orders 5, 0, 3 become Z=1, X=2, Y=-1. Items with no matching row are
				// skipped.
				DataTable table = (DataTable)WIekO7C0JGG1xxUBnTaL(YtdEqaNk9C6);
				string orderColumn = (string)QTXClQCRrOZwwwkecSlo(25756);
				int order = 1;
				int reverseOrder = -1;
				DataRow row;
				for (int index = GlkE6zJeR55.Items.Count - 1; index > -1; index--)
				{
					row = (DataRow)xUYOJbC0ltks193RD9NI(table, GlkE6zJeR55.Items[index].ToString());
					if (row == null || Convert.ToInt32(row[orderColumn]) <= 0)
					{
						continue;
					}
					row[orderColumn] = order;
					order++;
				}
				for (int index = 0; index < GlkE6zJeR55.Items.Count; index++)
				{
					row = (DataRow)xUYOJbC0ltks193RD9NI(table, GlkE6zJeR55.Items[index].ToString());
					if (row == null || Convert.ToInt32(row[orderColumn]) > 0)
					{
						continue;
					}
					row[orderColumn] = reverseOrder;
					reverseOrder--;
				}

				QjcEqqxK3mf.Enabled = false;
				JEqEqIa59dB.Enabled = false;
				a93Eq7VaFmi.Enabled = false;
				kYoEqTcdhDj.Enabled = false;
				o30EqMsTFy3.Text = (string)Ut3W7TC0PfQV1CIGvDjW();
				O5KEqcLxv5e.Visible = true;
				O5KEqcLxv5e.Value = 0;
				t47Eq3F6Nv2 = (string)QTXClQCRrOZwwwkecSlo(25884);
				oMjEq8cjbB0.Enabled = true;
				// DiffGram mode keeps row states and original values. nN0rqgC0BCayp1g0dS8V writes
				// into packedStream, which becomes the worker's argument.
				MemoryStream dataStream = new MemoryStream();
				YtdEqaNk9C6.WriteXml(dataStream, XmlWriteMode.DiffGram);
				MemoryStream packedStream = new MemoryStream();
				nN0rqgC0BCayp1g0dS8V(dataStream, packedStream);
				UbMEqgVKUhx.RunWorkerAsync(packedStream);
			}
			catch (Exception ex)
			{
				MessageBox.Show((string)QTXClQCRrOZwwwkecSlo(425542) + ex.ToString());
			}
		}

		private void agYE6sLYXP0(object sender, EventArgs e)
		{
			y10EqBwJf7F.Visible = z4aEqoIO9OZ;
			if (!z4aEqoIO9OZ)
			{
				A4XE63dgB70.Location = new Point(A4XE63dgB70.Location.X, A4XE63dgB70.Location.Y + 6);
				Y87Eq1kCuoD.Location = new Point(Y87Eq1kCuoD.Location.X, Y87Eq1kCuoD.Location.Y + 12);
			}
			zP3E6d2VUIi();
		}

		private void b9QE6b3UIrh(object sender, EventArgs e)
		{
			// The YhvXSlC9LsiNnqetWDBr text acts as a placeholder, which the enter and leave
			// handlers swap with an empty box, so it never filters. Empty text lists every current
			// row, sorted by the 193166 key.
			if (irpEqCbfnoe.Text == (string)YhvXSlC9LsiNnqetWDBr())
			{
				return;
			}
			DataTable table = (DataTable)WIekO7C0JGG1xxUBnTaL(YtdEqaNk9C6);
			if (table.Rows.Count <= 0)
			{
				return;
			}
			GlkE6zJeR55.Items.Clear();
			DataRow[] rows;
			if (string.IsNullOrEmpty(irpEqCbfnoe.Text))
			{
				rows = table.Select("", (string)QTXClQCRrOZwwwkecSlo(193166), DataViewRowState.CurrentRows);
			}
			else
			{
				rows = table.Select((string)QTXClQCRrOZwwwkecSlo(185762) + Lwq1IlC06B3ypV2ZHORC(irpEqCbfnoe.Text) + (string)QTXClQCRrOZwwwkecSlo(15336), (string)QTXClQCRrOZwwwkecSlo(193166));
			}
			for (int index = 0; index < rows.Length; index++)
			{
				DataRow row = rows[index];
				GlkE6zJeR55.Items.Add(row[(string)QTXClQCRrOZwwwkecSlo(20844)]);
			}
		}

		private void hjoE623xnBT(object sender, EventArgs e)
		{
			if (irpEqCbfnoe.Text == (string)YhvXSlC9LsiNnqetWDBr())
			{
				irpEqCbfnoe.Text = "";
			}
			GlkE6zJeR55.SelectedIndex = 0;
		}

		private void HXkE6ACiQKV(object sender, EventArgs e)
		{
			if (irpEqCbfnoe.Text == "")
			{
				irpEqCbfnoe.Text = (string)YhvXSlC9LsiNnqetWDBr();
			}
		}

		private string w2bE6CKA3Mi()
		{
			string text = "";
			// Returns "" when both flags are off. Otherwise it returns the 26760 string followed
			// by one fragment per checked box. Which boxes are read depends on zt2EqiiOpyI.
			if (!zt2EqiiOpyI && !rpWEqvxwk5C)
			{
				return "";
			}
			text = (string)QTXClQCRrOZwwwkecSlo(26760);
			if (!zt2EqiiOpyI)
			{
				if (EpTEqRKqUQm.Checked)
				{
					text += (string)QTXClQCRrOZwwwkecSlo(425626);
				}
				if (gLNEqlotKgs.Checked)
				{
					text += (string)QTXClQCRrOZwwwkecSlo(425618);
				}
			}
			else
			{
				if (tMWEqwUhViZ.Checked)
				{
					text += (string)QTXClQCRrOZwwwkecSlo(425602);
				}
				if (oRUEqOQWw2g.Checked)
				{
					text += (string)QTXClQCRrOZwwwkecSlo(425610);
				}
				if (Ta9EqWq0kPn.Checked)
				{
					text += (string)QTXClQCRrOZwwwkecSlo(425618);
				}
			}
			return text;
		}

		private void TK6E6DF2AGT(object sender, EventArgs e)
		{
			if (GlkE6zJeR55.SelectedItem == null)
			{
				return;
			}
			string text = GlkE6zJeR55.SelectedItem.ToString();
			DataRow dataRow = (DataRow)xUYOJbC0ltks193RD9NI(WIekO7C0JGG1xxUBnTaL(YtdEqaNk9C6), text);
			if (dataRow == null)
			{
				return;
			}
			// The flags string is stored in the row whose key matches the selected list text, and
			// nothing is written if no row matches.
			dataRow[(string)QTXClQCRrOZwwwkecSlo(226864)] = w2bE6CKA3Mi();
		}
	}
}
