/*
 * Handles toolbar clicks for a media file configuration control. Center-panel buttons are matched
 * by name against looked-up resource strings to refresh, save, reload, update button states or
 * process selected items, and any other button switches the media type named in its Tag.
 * Right-panel buttons pass their name to ApproveContent, and both handlers ignore items that are
 * not ToolStripButton.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CCWin;
using SolteTro.Entities;
using SolteTro.LR.Properties;
using ThoughtWorks.QRCode.Codec;
using WebUtil;
using WeiXin.Config.ConfigModel;
using WeiXin.Dal;
using WeiXin.Models;
using WeiXin.V;

namespace WeiXin.Config
{
    public partial class UCMediaFileConfig : UCWeiXinConfigBase
    {
        private void CenterPanel_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            bool mode = !(e.ClickedItem is ToolStripButton);
            if (mode)
                return;
            string clickInfo = e.ClickedItem.Name;
            if (clickInfo == (string)GetString(11814))
            {
                RefreshGridView(this);
            }
            else if (clickInfo == (string)GetString(207782))
            {
                SaveConfig();
            }
            else if (clickInfo == (string)GetString(9658))
            {
                RefreshConfigList();
            }
            else if (clickInfo == (string)GetString(207228))
            {
                UpdateButtonStates();
            }
            else if (clickInfo == (string)GetString(207634))
            {
                ProcessSelectedItems();
            }
            else
            {
                // Empty or undefined Tag values stop here, so Enum.Parse never sees an unknown
                // name and cannot throw.
                string sendmediatype = e.ClickedItem.Tag.ToString();
                if (string.IsNullOrEmpty(sendmediatype))
                    return;
                if (!Enum.IsDefined(typeof(MediaType), sendmediatype))
                    return;
                a9WY5MQsIT = (MediaType)Enum.Parse(typeof(MediaType), sendmediatype, true);
                OnMediaTypeChanged();
                e.ClickedItem.Image = ry8tiWZTq3.Images[0];
                // Paging returns to page one before the refresh, so the new media type's list
                // starts at its beginning.
                SetPageIndex(QcXYJZIW0A, 1);
                RefreshGridView(this);
            }
        }

        private void RightPanel_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (!(e.ClickedItem is ToolStripButton))
                return;
            ApproveContent(e.ClickedItem.Name);
        }

        /// <summary>
        /// Callers cast the returned object to string.
        /// </summary>
        internal static object GetString(int id)
        {
            return ResourceHost.ResourceLookup.rU6wnu7gqmO(id);
        }
    }
}
