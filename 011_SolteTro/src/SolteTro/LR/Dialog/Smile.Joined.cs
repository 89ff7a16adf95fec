// SmileFrm's helpers that its code calls and no piece holds (written from their callers): the folder name of the
// program's data under My Documents, weiboImg (the picked system face as the chat editor pastes it: the server's
// face image, as WeiXin/HtmlContentEdit builds it), and GifBox, the picture box that shows one own face and
// offers it for picking (click), adding and deleting (its context menu).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class SmileFrm
    {
        public string weiboImg
        {
            get
            {
                string path = PublicData.Instance.serverurl1;
                if (PublicData.Instance.chatwin_always_ssl) path = path.Replace("http", "https");
                return "<img src='" + path + "/imges/face/" + imgint + ".gif'/>";
            }
        }

        private static class WeChatUtils
        {
            internal static string GetInstance() => Application.ProductName;
        }

        private class GifBox : PictureBox
        {
            internal delegate void OnItemClickHandler(object sender, EventArgs e);
            internal event OnItemClickHandler OnItemClick;
            internal event EventHandler OnItemDelete;
            internal event EventHandler OnItemAdd;
            internal string ImagePath;

            internal GifBox()
            {
                SizeMode = PictureBoxSizeMode.Zoom;
                ContextMenuStrip = new ContextMenuStrip();
                ContextMenuStrip.Items.Add("添加", null, (s, e) => OnItemAdd?.Invoke(this, e));
                ContextMenuStrip.Items.Add("删除", null, (s, e) => OnItemDelete?.Invoke(this, e));
            }

            protected override void OnMouseClick(MouseEventArgs e)
            {
                base.OnMouseClick(e);
                if (e.Button == MouseButtons.Left) OnItemClick?.Invoke(this, e);
            }
        }
    }
}
