/*
 * Turns stored grid values into display values, enables or disables toolbar controls as the grid
 * selection changes, and starts category add, edit and delete as background work. Cell formatting
 * matches on the column name of aUxEOO7mlLi: flag strings become images, numeric IDs become names
 * looked up in faDEwZHPSQe, tick counts become DateTime, and encoded text is decoded. Category
 * changes come back from the Frm_MyContactsCategory dialog. Each of AddCategory, EditCategory and
 * DeleteCategory shows the progress UI, stores a mode string in ffhElnNCP4v and starts kFdEw9mbWmP
 * with an argument whose shape differs per operation.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;

using SolteTro.LR.Class;

namespace SolteTro.LR.Dialog
{
    public partial class Frm_MyContacts : Form
    {
        #region Display_JQ

        /// <summary>
        /// Runs for each cell before it is painted and replaces e.Value with its display form.
        /// Empty values stay unchanged in Flag, UpdateDate, Memo and Remarks, but are blanked in No
        /// and EigyouTantousha.
        /// </summary>
        private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            DataRow dr = null;

            if (this.aUxEOO7mlLi.Columns[e.ColumnIndex].Name == "Flag")
            {
                // A null or empty value returns early, so the cell keeps its raw value.
                if (e.Value == null ||
                    e.Value.ToString().Length <= 0)
                {
                    return;
                }

                // Only the exact strings "1" and "0" map to images, and any other text, such as
                // "2", displays as empty.
                if (e.Value.ToString() == "1")
                {
                    e.Value = Properties.Resources.FlagOn;
                }
                else if (e.Value.ToString() == "0")
                {
                    e.Value = Properties.Resources.FlagOff;
                }
                else
                {
                    e.Value = "";
                }
            }
            else if (this.aUxEOO7mlLi.Columns[e.ColumnIndex].Name == "No")
            {
                #region 取引先ID
                // The regex accepts digits only, so values such as "-5" or " 12" are blanked
                // instead of being converted.
                if (e.Value != null &&
                    e.Value.ToString().Length > 0 &&
                    Regex.IsMatch(e.Value.ToString(), "^[0-9]+$"))
                {
                    // Looks up the company row by numeric ID and shows its SimpleName, or an empty
                    // string when no row matches.
                    dr = this.faDEwZHPSQe.Company.FindByID(Convert.ToInt32(e.Value.ToString()));
                    if (dr != null)
                    {
                        e.Value = dr["SimpleName"].ToString();
                    }
                    else
                    {
                        e.Value = "";
                    }
                }
                else
                {
                    e.Value = "";
                }
                #endregion
            }
            else if (this.aUxEOO7mlLi.Columns[e.ColumnIndex].Name == "EigyouTantousha")
            {
                #region 営業担当者
                if (e.Value != null &&
                    e.Value.ToString().Length > 0 &&
                    Regex.IsMatch(e.Value.ToString(), "^[0-9]+$"))
                {
                    // Works the same way as the company lookup, but searches the MyUsers table
                    // with FindByUserIDKey.
                    dr = this.faDEwZHPSQe.MyUsers.FindByUserIDKey(Convert.ToInt32(e.Value.ToString()));
                    if (dr != null)
                    {
                        e.Value = dr["SimpleName"].ToString();
                    }
                    else
                    {
                        e.Value = "";
                    }
                }
                else
                {
                    e.Value = "";
                }
                #endregion
            }
            else if (this.aUxEOO7mlLi.Columns[e.ColumnIndex].Name == "UpdateDate")
            {
                if (e.Value == null ||
                    e.Value.ToString().Length <= 0)
                {
                    return;
                }

                // The value is read as a tick count. For example, 630822816000000000 becomes
                // 2000-01-01 00:00:00.
                e.Value = new DateTime(Convert.ToInt64(e.Value));
            }
            else if (this.aUxEOO7mlLi.Columns[e.ColumnIndex].Name == "Memo")
            {
                if (e.Value == null ||
                    e.Value.ToString().Length <= 0)
                {
                    return;
                }

                // Memo text is stored HTML-encoded, so "&amp;" displays as "&".
                e.Value = HttpUtility.HtmlDecode(e.Value.ToString());
            }
            else if (this.aUxEOO7mlLi.Columns[e.ColumnIndex].Name == "Remarks")
            {
                if (e.Value == null ||
                    e.Value.ToString().Length <= 0)
                {
                    return;
                }

                // Remarks are stored URL-encoded, so "a%20b" or "a+b" display as "a b".
                e.Value = HttpUtility.UrlDecode(e.Value.ToString());
            }
        }

        #endregion

        #region tabControl_Choice
        /// <summary>
        /// Enables or disables the seven toolbar controls based on whether the binding source
        /// KwTEw7REdTG has a current item.
        /// </summary>
        private void dataGridView2_SelectionChanged(object sender, EventArgs e)
        {
            int i = 0;

            // With no current item, all seven controls are disabled and the method returns before
            // the grid loop.
            if (this.KwTEw7REdTG.Current == null)
            {
                this.MbTEOpNpqDM.Enabled = false;
                this.s1pEODguAcN.Enabled = false;
                this.gTjEOAAVLvB.Enabled = false;
                this.op0EObroPq0.Enabled = false;
                this.kgnEwWG8Tfb.Enabled = false;
                this.BLAEwljMxC6.Enabled = false;
                this.dPiEwgPONKr.Enabled = false;
                return;
            }

            this.MbTEOpNpqDM.Enabled = false;

            for (i = 0; i <= this.aUxEOO7mlLi.RowCount - 1; i++)
            {
                var cell = (DataGridViewCheckBoxCell)this.aUxEOO7mlLi[0, i];
                if (cell.Value is bool && (bool)cell.Value == true)
                {
                    this.MbTEOpNpqDM.Enabled = true;
                }
            }

            // Whenever a current item exists, all seven controls end up enabled.
            this.MbTEOpNpqDM.Enabled = true;
            this.s1pEODguAcN.Enabled = true;
            this.gTjEOAAVLvB.Enabled = true;
            this.op0EObroPq0.Enabled = true;
            this.kgnEwWG8Tfb.Enabled = true;
            this.BLAEwljMxC6.Enabled = true;
            this.dPiEwgPONKr.Enabled = true;
        }
        #endregion

        #region ListBox_Category
        private void toolStripDropDownButton1_Click(object sender, EventArgs e)
        {
            this.aGiEO8khuKD();
        }

        /// <summary>
        /// Opens the category dialog modally and reads CategoryAct only when the result is OK. A
        /// CategoryAct other than the three known strings does nothing.
        /// </summary>
        private void ToolStripCategory_Click(object sender, EventArgs e)
        {
            Frm_MyContactsCategory frm = new Frm_MyContactsCategory();
            DialogResult result = frm.ShowDialog();

            if (result != DialogResult.OK)
            {
                return;
            }
            else
            {
                if (frm.CategoryAct == "EDIT")
                {
                    EditCategory(frm.CategoryID, frm.CategoryName);
                }
                else if (frm.CategoryAct == "INSERT")
                {
                    AddCategory(frm.CategoryName);
                }
                else if (frm.CategoryAct == "DELETE")
                {
                    DeleteCategory(frm.CategoryID);
                }
            }
        }

        public void AddCategory(string name)
        {
            string login_user;

            // The login user comes from the session under the CatSess.MyUsers key, and the cast
            // expects a string.
            login_user = (string)GetSession(CatSess.MyUsers);

            #region 表示開始
            // Resets the progress bar to 0 and shows it, disables slxEOryKw02, enables the grid
            // and the listed controls, and sets the status text. Edit and Delete repeat this same
            // block.
            this.tk2EOLMZKjP.Value = 0;
            this.tk2EOLMZKjP.Visible = true;
            this.B5AEw65QhC7.Enabled = true;
            this.slxEOryKw02.Enabled = false;
            this.aUxEOO7mlLi.Enabled = true;
            this.p8dEOsXku2e.Enabled = true;
            this.NdGElFoyBCU.Enabled = true;
            this.CFrElBCMV4H.Enabled = true;
            this.vfSElagB0PS.Enabled = true;
            this.ROGEl5PFSkZ.Enabled = true;
            this.T0rElGwNhgy.Enabled = true;
            this.BSPEOFmxT2O.Text = Properties.Resources.MsgProcessing;
            #endregion

            // The mode string is set before RunWorkerAsync, so it is already in place when the
            // worker starts.
            ffhElnNCP4v = "INSERT";

            this.UseWaitCursor = true;

            // The argument array is ordered as name then login_user.
            // BackgroundWorker.RunWorkerAsync throws InvalidOperationException if the worker is
            // still busy.
            this.kFdEw9mbWmP.RunWorkerAsync(new[] {
                name,
                login_user
            });
        }

        public void EditCategory(string id, string name)
        {
            string login_user;

            login_user = (string)GetSession(CatSess.MyUsers);

            #region 表示開始
            this.tk2EOLMZKjP.Value = 0;
            this.tk2EOLMZKjP.Visible = true;
            this.B5AEw65QhC7.Enabled = true;
            this.slxEOryKw02.Enabled = false;
            this.aUxEOO7mlLi.Enabled = true;
            this.p8dEOsXku2e.Enabled = true;
            this.NdGElFoyBCU.Enabled = true;
            this.CFrElBCMV4H.Enabled = true;
            this.vfSElagB0PS.Enabled = true;
            this.ROGEl5PFSkZ.Enabled = true;
            this.T0rElGwNhgy.Enabled = true;
            this.BSPEOFmxT2O.Text = Properties.Resources.MsgProcessing;
            #endregion

            // Marks the pending operation as an edit, which goes with the three-element argument
            // below.
            ffhElnNCP4v = "EDIT";

            this.UseWaitCursor = true;

            // For an edit the array has three elements: id, name, login_user. The name sits at
            // index 1 here, while in the insert array it sits at index 0.
            this.kFdEw9mbWmP.RunWorkerAsync(new[] {
                id,
                name,
                login_user
            });
        }

        /// <summary>
        /// Unlike add and edit, this reads no login user from the session.
        /// </summary>
        public void DeleteCategory(string id)
        {
            #region 表示開始
            this.tk2EOLMZKjP.Value = 0;
            this.tk2EOLMZKjP.Visible = true;
            this.B5AEw65QhC7.Enabled = true;
            this.slxEOryKw02.Enabled = false;
            this.aUxEOO7mlLi.Enabled = true;
            this.p8dEOsXku2e.Enabled = true;
            this.NdGElFoyBCU.Enabled = true;
            this.CFrElBCMV4H.Enabled = true;
            this.vfSElagB0PS.Enabled = true;
            this.ROGEl5PFSkZ.Enabled = true;
            this.T0rElGwNhgy.Enabled = true;
            // Shows the deleting message instead of the processing message used by add and edit.
            this.BSPEOFmxT2O.Text = Properties.Resources.MsgDeleting;
            #endregion

            ffhElnNCP4v = "DELETE";

            this.UseWaitCursor = true;

            // Delete passes the id string by itself rather than a string array.
            this.kFdEw9mbWmP.RunWorkerAsync(id);
        }
        #endregion
    }
}
