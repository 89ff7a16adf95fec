/*
 * Keeps the scene list on this form in step with a shared result dataset and queues server
 * requests. button1_Click picks a request command from comboBox2, moves any cached task file into
 * a per-user folder and records that file's write time. It then clears the shared dataset and the
 * grid, locks both filter boxes and adds the request to TaskList unless an equal one is already
 * there. InitCannNode, run by the combo handler, rebuilds the grid from the dataset, filtered by
 * comboBox1.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace SolteTro.LR
{
	public partial class MainForm2 : Form
	{
        /// <summary>
        /// Empty handler, so column sorts get no extra work here.
        /// </summary>
        private void flexGrid5_SortColumn(object a, C1.Win.C1FlexGrid.SortColEventArgs b)
        {
        }

        private void Init_Can_combox5(object a, System.EventArgs b)
        {
            InitCannNode();

        }

        /// <summary>
        /// Records the typed text as a recent entry: new text goes to the top and the list is
        /// capped at ten. With ten items, an insert makes eleven and RemoveAt(10) drops the last
        /// one.
        /// </summary>
        private void button7_Click(object a, System.EventArgs b)
        {
            if (string.IsNullOrEmpty(comboBox1.Text)) return;

            if (!comboBox1.Items.Contains(comboBox1.Text))
            {
                comboBox1.Items.Insert(0, comboBox1.Text);
                if (comboBox1.Items.Count > 10)
                {
                    comboBox1.Items.RemoveAt(10);
                }
            }
        }

        private void button1_Click(object a, System.EventArgs b)
		{
            comboBox1.Text = "";

            HttpRequestPM _HttpRequest = default(HttpRequestPM);

            string PATH = null;

            string strXmlPathDir;

            string userDir;

            string[] otherdata;

            // Index 0 selects a task-info query, and any other index asks for results of the
            // session named in comboBox2's text.
            if (comboBox2.SelectedIndex != 0)
            {
                _HttpRequest.cmd = "GETRESULT";

                _HttpRequest.sid = this.comboBox2.Text.ToString();

                // The base folder is the user's Documents folder plus a fixed name and the running
                // product version.
                strXmlPathDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\金点灾害风险管理系统v" + System.Windows.Forms.Application.ProductVersion + "\\";

                if (!Directory.Exists(strXmlPathDir))
                {
                    Directory.CreateDirectory(strXmlPathDir);
                }

                // Per-user subfolder; the cache file always ends up here, not in the base folder.
                PATH = strXmlPathDir + CHN_UID.uid + "\\";

                if (!Directory.Exists(PATH))
                {
                    Directory.CreateDirectory(PATH);
                }

                userDir = PATH;

                // Builds TaskCache_{uid}_{sid}_{comboBox3 index}.xml, so uid "u1", sid "S" and
                // index 2 give TaskCache_u1_S_2.xml.
                otherdata = new string[8];
                otherdata[0] = userDir;
                otherdata[1] = "TaskCache_";
                otherdata[2] = CHN_UID.uid;
                otherdata[3] = "_";
                otherdata[4] = _HttpRequest.sid;
                otherdata[5] = "_";
                otherdata[6] = comboBox3.SelectedIndex.ToString();
                otherdata[7] = ".xml";
                PATH = string.Concat(otherdata);

                userDir = strXmlPathDir;

                otherdata = new string[8];
                otherdata[0] = userDir;
                otherdata[1] = "TaskCache_";
                otherdata[2] = CHN_UID.uid;
                otherdata[3] = "_";
                otherdata[4] = _HttpRequest.sid;
                otherdata[5] = "_";
                otherdata[6] = comboBox3.SelectedIndex.ToString();
                otherdata[7] = ".xml";
                strXmlPathDir = string.Concat(otherdata);

                // A file left in the base folder overwrites the per-user copy and is then deleted,
                // so only one copy stays.
                if (File.Exists(strXmlPathDir))
                {
                    File.Copy(strXmlPathDir, PATH, true);
                    File.Delete(strXmlPathDir);
                }
            }
            else
            {
                _HttpRequest.cmd = "GetTaskInfoFromQOD";

                strXmlPathDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\金点灾害风险管理系统v" + System.Windows.Forms.Application.ProductVersion + "\\";

                if (!Directory.Exists(strXmlPathDir))
                {
                    Directory.CreateDirectory(strXmlPathDir);
                }

                PATH = strXmlPathDir + CHN_UID.uid + "\\";

                if (!Directory.Exists(PATH))
                {
                    Directory.CreateDirectory(PATH);
                }

                userDir = PATH;

                // Same naming as the other branch but without a session id, for example
                // TaskCache_u1_2.xml.
                otherdata = new string[6];
                otherdata[0] = userDir;
                otherdata[1] = "TaskCache_";
                otherdata[2] = CHN_UID.uid;
                otherdata[3] = "_";
                otherdata[4] = comboBox3.SelectedIndex.ToString();
                otherdata[5] = ".xml";
                PATH = string.Concat(otherdata);

                userDir = strXmlPathDir;

                otherdata = new string[6];
                otherdata[0] = userDir;
                otherdata[1] = "TaskCache_";
                otherdata[2] = CHN_UID.uid;
                otherdata[3] = "_";
                otherdata[4] = comboBox3.SelectedIndex.ToString();
                otherdata[5] = ".xml";
                strXmlPathDir = string.Concat(otherdata);

                if (File.Exists(strXmlPathDir))
                {
                    File.Copy(strXmlPathDir, PATH, true);
                    File.Delete(strXmlPathDir);
                }
            }

            otherdata = new string[2];

            // The per-user file's last write time goes out as ticks with the comboBox3 index. If
            // the file is missing, GetLastWriteTime returns a fixed placeholder time rather than
            // throwing.
            otherdata[0] = File.GetLastWriteTime(PATH).Ticks.ToString();

            otherdata[1] = comboBox3.SelectedIndex.ToString();

            _HttpRequest.otherdata = otherdata;

            ((PublicData)PublicData.World).CannDS = new LR_CannDS();

            // Keeps only row 0, which InitCannNode also never writes, and drops all data rows.
            E5h6fmBkZBv.Rows.Count = 1;

            // Both boxes are disabled before the duplicate check, so they stay disabled even when
            // the request is not queued.
            comboBox2.Enabled = false;
            comboBox1.Enabled = false;

            if (TaskList.Contains(_HttpRequest)) return;

            TaskList.Add(_HttpRequest);
        }

        /// <summary>
        /// Returns at once if the grid or the shared dataset is null. Otherwise it redraws the grid
        /// from the dataset's SceneName rows, sorted by id.
        /// </summary>
        public void InitCannNode()
        {
            if (E5h6fmBkZBv == null || ((PublicData)PublicData.World).CannDS == null) return;

            // Redraw stays off while rows are added so the grid repaints once at the end.
            E5h6fmBkZBv.Redraw = false;

            E5h6fmBkZBv.Rows.Count = 1;

            DataRow[] catalogNodes = null;

            // With no filter, each SceneName row is handed to nTR6Ryo8284 with a null second
            // argument.
            if (string.IsNullOrEmpty(comboBox1.Text))
            {
                catalogNodes = ((LR_CannDS)((PublicData)PublicData.World).CannDS).CommandTable.Select("Type='SceneName'", "id asc");

                for (int i = 0; i < catalogNodes.Length; ++i)
                {
                    nTR6Ryo8284(catalogNodes[i], null);
                }
            }
            else
            {
                // Single quotes are doubled so names such as O'Hara stay inside the filter's
                // string literal.
                catalogNodes = ((LR_CannDS)((PublicData)PublicData.World).CannDS).CommandTable.Select("Type='SceneName' and AccName='" + comboBox1.Text.Replace("'", "''") + "' or AccName='" + comboBox1.Text.Replace("'", "''") + "'", "id asc");

                for (int i = 0; i < catalogNodes.Length; ++i)
                {
                    DataRow row = catalogNodes[i];

                    // Rows with a blank ResultPath are skipped, so only entries with a result show
                    // up.
                    if (string.IsNullOrEmpty(row["ResultPath"].ToString().Trim())) continue;

                    int rowIndex = E5h6fmBkZBv.Rows.Count;

                    E5h6fmBkZBv.Rows.Add();

                    E5h6fmBkZBv.Rows[rowIndex].Visible = true;

                    E5h6fmBkZBv.SetData(rowIndex, "id", row["id"]);

                    E5h6fmBkZBv.SetData(rowIndex, "Name", row["Name"]);

                    int done = Convert.ToInt32(row["Done"]);

                    int total = Convert.ToInt32(row["Total"]);

                    // Progress is shown as done/total, for example 3/10; Convert.ToInt32 throws if
                    // either column is not numeric.
                    E5h6fmBkZBv.SetData(rowIndex, "Prog", done + "/" + total);

                    E5h6fmBkZBv.SetData(rowIndex, "Result", row["ResultPath"].ToString().Trim());

                    E5h6fmBkZBv.Rows[rowIndex].Style = zi06iilCEiN.Styles[C1.Win.C1FlexGrid.CellStyleEnum.Subtotal0];
                }
            }

            E5h6fmBkZBv.Redraw = true;
        }
	}
}
