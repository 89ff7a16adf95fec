using Chromium.Remote.Event;
using Net.HtmlUI;
using System;
using System.Collections.Generic;
using System.Web;
using System.Windows.Forms;

namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PrintFunction_Execute(object e, CfrV8HandlerExecuteEventArgs f)
        {

            var entity = new PrintJob();
            entity.OwnerForm = this;

            // The script must pass exactly two arguments; any other count shows a message and
            // starts no job.
            var isBigPara = f.Arguments.Length == 2;
            if (!isBigPara)
            {
                MessageBox.Show(this, GetString(2520));
                return;
            }

            //调用打印
            var vPara = f.Arguments[0].ToString();
            var vPara2 = f.Arguments[1].ToString();

            Func<string[], Dictionary<string, string>> dealPara = strPara =>
            {

                var dicRes = new Dictionary<string, string>();
                for (var i = 0; i < strPara.Length; i++)
                {

                    // Each pair is "key|value" with both halves URL-encoded, so a literal '|' or
                    // ',' inside a key or value must be encoded. For example, "a%7Cb|1" gives key
                    // "a|b" and value "1".
                    var strTwo = strPara[i].Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                    if (strTwo.Length != 2) continue;

                    var key = HttpUtility.UrlDecode(strTwo[0]);
                    var value = HttpUtility.UrlDecode(strTwo[1]);
                    // An empty key is skipped, and when a key repeats, the first value is kept and
                    // later ones are ignored.
                    if (key.Length > 0 && (!dicRes.ContainsKey(key))) dicRes.Add(key, value);

                }
                return dicRes;

            };

            var dicFirst = dealPara(vPara.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
            var dicSecond = dealPara(vPara2.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));

            // Key 1 holds the pairs from the first argument and key 2 the pairs from the second.
            entity.dicPara = new Dictionary<int, Dictionary<string, string>>();
            entity.dicPara.Add(1, dicFirst);
            entity.dicPara.Add(2, dicSecond);

            // Runs the job on a thread-pool thread so the page script call returns at once; the
            // result and any exception of go are never collected here.
            new Action(entity.go).BeginInvoke(null, null);

        }

         
#if LRA_REPEAT
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void WndProc(ref Message m)
        {

            try
            {
                var copyDataMsg = m.Msg == WM_COPYDATA;
                if (copyDataMsg)
                {

                    var cds = (COPYDATASTRUCT)m.GetLParam(typeof(COPYDATASTRUCT));
                    var fh = cds.lpData.Equals(GetString(5304));

                    if (fh)
                    {
                        WindowState = FormWindowState.Maximized;
                        Show();
                        Activate();
                    }
    
                    //打印fh为false
                    if (!fh)
                    {

                        var isPrint = cds.lpData.StartsWith(GetString(5324));

                        if (isPrint)
                        {
                            //参数
                            var paraArr = cds.lpData.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);

                            // A print command must split into exactly three non-empty parts on
                            // '|': a prefix, a delay and a third value passed to DealPrint. A
                            // delay that fails to parse becomes 0.
                            if (paraArr.Length == 3)
                            {
                                var sleepSec = 0;
                                Int32.TryParse(paraArr[1], out sleepSec);
                                DealPrint(sleepSec, paraArr[2]);
                            }
                        }
                        else
                        {
                            //预览
                            var isOpenPreivese = cds.lpData.Equals(GetString(5364));

                            if (!isOpenPreivese)
                            {
                                var ishandXprt = cds.lpData.Equals(GetString(5410));
                                if (ishandXprt)
                                {
                                    RefreshPrint(this);
                                }

                            }
                            else
                            {
                                ShowPreview();
                            }

                        }
  
                    }
                }

                // Every message, including handled copy-data ones, still goes to the base handler.
                base.WndProc(ref m);

            }
            catch (Exception ex)
            {

                // Any exception in handling is shown in a message box instead of escaping the
                // window procedure.
                MessageBox.Show("错误信息：" + ex.ToString());

            }

        }
#endif

         
    }

}
