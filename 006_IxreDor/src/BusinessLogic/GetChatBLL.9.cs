/*
 * Turns chat text into display markup and queues a chat export requested by the browser page.
 * GetEmoticonsContent swaps eligible emoticon codes for image tags and returns the unchanged text
 * if anything throws. talkexcelallGao asks for a save path, then hands the page's content and that
 * path to MainUI.RunThread as a ModThreadBack job.
 */
using Net.HtmlUI.ChromiumCore;
using System;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace IxreDor.BusinessLogic
{
    public partial class GetChatBLL : JSObject
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetEmoticonsContent(object contentOld)
        {
            string text = $"{contentOld}";
            try
            {
                // The lookarounds keep the markers out of each match, so
                // "emoticonsbegin#5#emoticonsend" yields just "5".
                Regex regex = new Regex("(?<=emoticonsbegin#)(.*?)(?=#emoticonsend)");
                bool flag = regex.IsMatch(text);
                MatchCollection matchCollection;
                if (flag)
                {
                    matchCollection = regex.Matches(text);
                    bool flag2 = matchCollection.Count > 0;
                    if (flag2)
                    {
                        for (int i = 0; i < matchCollection.Count; i++)
                        {
                            string text2 = matchCollection[i].ToString().Replace("emoticonsbegin#", "").Replace("#emoticonsend", "");
                            string text3 = $"<img src=\"/css/images/emoticons/{text2?.ToString()}.gif\" />";
                            int num;
                            bool flag3 = int.TryParse(text2, out num);
                            // Only integer codes below 18 are replaced; "abc" or "20" stay as
                            // written.
                            bool flag5 = flag3 && num < 18;
                            if (flag5)
                            {
                                // string.Replace rewrites every occurrence of the matched text in
                                // the whole string, not only this match.
                                text = text.Replace($"{matchCollection[i]}", text3);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteError("获取聊天表情异常", ex);
                // On failure the caller gets the original content back.
                text = $"{contentOld}";
            }
            return text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void talkexcelallGao(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            ModThreadBack threads;
            string content;
            SaveFileDialog saveFileDialog;
            string fileName;
            string savePath;
            saveFileDialog = new SaveFileDialog();
            // A timestamp to the second keeps default names distinct between exports.
            fileName = $"HYLJDC_{DateTime.Now.ToString("yyyyMMddHHmmss")}";
            saveFileDialog.FileName = fileName;
            saveFileDialog.Filter = "Javascript files (*.xls)|*.xls";
            savePath = "";
            // A cancelled dialog leaves savePath empty, yet the job is still queued.
            bool result = saveFileDialog.ShowDialog() == DialogResult.OK;
            if (result)
            {
                savePath = saveFileDialog.FileName;
            }
            // Takes the first argument from the page as the export content.
            content = ((object[])e.Arguments)[0].ToString();
            threads = new ModThreadBack();
            threads.Uri = "/talkexcelall";
            threads.Content = content;
            threads.SavePath = savePath;
            MainUI.RunThread.Add(threads);
        }
    }
}
