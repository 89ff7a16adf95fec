using System;
using System.IO;
using System.Web;
using System.Windows.Forms;

using Net.HtmlUI;
using Net.HtmlUI.Extensions.FileResources;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using TalleRel.Common;
using TalleRel.BusinessLogic;

namespace TalleRel
{
    public partial class frmMain : HtmlUIForm
    {

        /// <summary>
        /// 获取 H5 返回的二维码图片保存img
        /// </summary>
        public void SaveqQrImage(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            SaveFileDialog _SaveFileDialog = null;
            byte[] tBytes = null;
            bool tIsLegal = false;
            string tFileName = null, tPath = null;

            tIsLegal = e.Arguments.Length == 2; //判断参数对错
            if (!tIsLegal)
            {
                this.ExecuteJavascript("console.log('参数数量错误');");
                return;
            }

            //e.Arguments[0] 当前图片的地址
            string url = e.Arguments[0].ToString();
            tFileName = e.Arguments[1].ToString();

            tIsLegal = tFileName != "";
            if (!tIsLegal)
            {
                tFileName = "qrcode.png";
            }

            tPath = tFileName;
            tBytes = GetBytesFromUrl(url);

            if (tBytes == null)
            {
                this.ExecuteJavascript("console.log('保存二维码图片BitMap为null');");
                return;
            }

            _SaveFileDialog = new SaveFileDialog();
            _SaveFileDialog.Filter = "All files (*.*)|*.*";

            tIsLegal = tPath.Length != 0;
            if (!tIsLegal)
            {
                this.ExecuteJavascript("console.log('保存二维码图片BitMap为null');");
                return;
            }

            _SaveFileDialog.FileName = tPath;

            try
            {
                tIsLegal = _SaveFileDialog.ShowDialog() == DialogResult.OK;
                if (tIsLegal)
                {
                    string fileName = _SaveFileDialog.FileName;
                    using (FileStream fs = new FileStream(fileName, FileMode.Create))
                    {
                        fs.Write(tBytes, 0, tBytes.Length);
                    }
                    System.Diagnostics.Process.Start(fileName);
                }
            }
            catch (Exception)
            {
                this.Chromium.Browser.GetFrame("frametop").ExecuteJavaScript(
                    "openErrorWindow(" + JsonConvert.SerializeObject("保存文件出错！") + ");");
            }
        }

        /// <summary>
        /// 获取二维码图片对象，返回 byte 类型
        /// </summary>
        public byte[] GetBytesFromUrl(string url)
        {
            byte[] b = null;
            try
            {
                System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);   //创建WebRequest对象
                System.Net.WebResponse response = request.GetResponse();  //获得WebResponse对象
                System.IO.Stream stream = response.GetResponseStream();   //获得数据流
                using (System.IO.BinaryReader br = new System.IO.BinaryReader(stream))
                {
                    b = br.ReadBytes(500000);
                    br.Close();
                }
                response.Close();
                return b;
            }
            catch (Exception)
            {
                return b;
            }
        }

        /// <summary>
        /// ios正式服小程序 复制文本
        /// </summary>
        public void CopentyCont(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            string tData = null;
            bool tIsLegal = false;
            tIsLegal = (e.Arguments.Length == 1);
            if (tIsLegal)
            {
                tData = e.Arguments[0].ToString();

                try
                {
                    //调用C＃自带方法修改剪切板内容
                    Clipboard.SetDataObject(tData, true);

                    this.Chromium.Browser.GetFrame("frametop").ExecuteJavaScript(
                        "openErrorWindow(" + JsonConvert.SerializeObject("修改剪切板内容出错！") + ");");
                }
                catch (Exception)
                {
                    this.Chromium.Browser.GetFrame("frametop").ExecuteJavaScript(
                        "openErrorWindow(" + JsonConvert.SerializeObject("修改剪切板内容出错！") + ");");
                }
            }
            else
            {
                this.ExecuteJavascript("console.log('参数数量错误');");
            }
        }

        /// <summary>
        /// 最大化窗口当前窗口处理事件
        /// </summary>
        private void frmMain_SizeChanged(object sender, EventArgs e)
        {
            string str = "";

            try
            {
                if (WindowState == FormWindowState.Maximized)
                {
                    str = "true";
                }
                else
                {
                    str = "false";
                }
                this.Chromium.ExecuteJavascript("windowMaShow(" + str + ");");

            }
            catch (Exception)
            {
                //无操作
            }
        }

        /// <summary>
        /// 用于选择路径
        /// </summary>
        public string SelectDirUrlMainData()
        {
            SelectedDirectory = "";

            this.Invoke(new BrowseFolderDelegate(
                 delegate()
                 {
                     try
                     {
                         FolderBrowserDialog fbDlg = new FolderBrowserDialog();
                         fbDlg.Description = "support";
                         if (fbDlg.ShowDialog() == DialogResult.OK)
                         {
                             SelectedDirectory = fbDlg.SelectedPath;
                         }
                     }
                     catch (Exception)
                     {
                         throw;
                     }
                 }
                ));

            string tStr = SelectedDirectory;
            return tStr;
        }

        /// <summary>
        /// 客户端根据H5请求，拷贝文件
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public int CopyFile(string url)
        {
            int i = 0;
            string sourceFile = null;
            string destinationPath = null;
            try
            {
                sourceFile = Application.StartupPath + @"\icon\lalalaland1.jpg";
                destinationPath = url + @"\icon\lalalaland1.jpg";

                if (System.IO.File.Exists(sourceFile))
                {
                    System.IO.File.Copy(sourceFile, destinationPath, true);
                }
                i = 1;
            }
            catch (Exception ex)
            {
                MyDebug.debug("系统操作：拷贝文件出错->" + ex.Message);
            }
            return i;
        }

        /// <summary>
        /// WndMessage处理函数
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_COPYDATA)
            {
                COPYDATASTRUCT tReceivedMessage = new COPYDATASTRUCT();

                Type tType = tReceivedMessage.GetType();
                tReceivedMessage = (COPYDATASTRUCT)(m.GetLParam(tType));

                try
                {
                    string tUrlString = TorvoNo.DeString(tReceivedMessage.lpData, "WXMin");

                    string tUrlStringP = HttpUtility.UrlDecode(tUrlString);

                    JObject tJsonMessage = (JObject)JObject.Parse(tUrlStringP);

                    JObject tData = (JObject)JObject.Parse(Convert.ToString(tJsonMessage["wxData"]));
                    string tAppid = tData["appId"].ToString();
                    string tParameter = tData["parameter"].ToString();

                    JObject tJson = new JObject();

                    if (tAppid != null)
                    {
                        switch (tAppid)
                        {
                            case "openMiniProgram":
                                try
                                {
                                    //从启动打开方式
                                    tJson = (JObject)JObject.Parse(tParameter); //把字符串转为json

                                    this.Chromium.ExecuteJavascript("fastAppUpdateAppletFromstanding(" + JsonConvert.SerializeObject(tJson.ToString()) + ");");

                                    SystemPara.BisSuccessOpenFunction = "start";

                                    MyDebug.debug("open中转进程打开->数据为：" + tJson);
                                }
                                catch (Exception ex)
                                {
                                    MyDebug.debug("openMiniProgram" + ex.Message);
                                }

                                break;
                        }

                    }
                }
                catch (Exception ex)
                {
                    MyDebug.debug("Recv Error : " + ex.Message);
                }
            }
            else //其余Windows消息，转交基类处理
            {
                {
                    try
                    {
                        base.WndProc(ref m);
                    }
                    catch (Exception ex)
                    {
                        MyDebug.debug("Recv Error : " + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// 释放使用的资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// 设置控件
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.SuspendLayout();
            // 
            // frmMain
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(712, 446);
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.Margin = new Padding(2);
            this.MinimumSize = new System.Drawing.Size(712, 446);
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "小程序设计";
            this.Resize += new System.EventHandler(this.frmMain_SizeChanged);

            this.ResumeLayout(false);

        }
    }
}
