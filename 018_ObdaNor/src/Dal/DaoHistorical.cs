/*
 * Writes chat history records to a spreadsheet file at a path given by the caller and returns a
 * JSON status. The input JSON carries "filepath" and "jalist"; the text of "jalist" is parsed
 * again as an object that holds its own "jalist" array of records. Row 0 gets eight headers, each
 * record fills the next row of sheet1 through NPOIHelper, and the file is then saved. The result
 * has the form {"success": bool, "error": string}, where "error" is "cancel" when the failure
 * message is "no file!".
 */
using Newtonsoft.Json.Linq;
using System;

namespace ObdaNor.Dal
{
    public class DaoHistorical
    {
        /// <summary>
        /// Does not throw: any parse, lookup or write error ends with success false.
        /// </summary>
        public static string GetTalkexcelall(string paras)
        {
            JObject retObj = new JObject();
            string retStr = "";
            bool result = false;
            int row = 0;
            JArray ja = new JArray();
            try
            {
                JObject jo = (JObject)JToken.Parse(paras);
                string jalist = jo["jalist"].ToString();
                //导出表格结果存放的文件，路径绝对
                string filepath = jo["filepath"].ToString();
                // Re-parsing the text of jo["jalist"] works whether that value is an embedded
                // object or a string that holds one.
                JObject jo2 = (JObject)JToken.Parse(jalist.ToString());
                ja = (JArray)JArray.Parse(jo2["jalist"].ToString());
                JObject obj3 = new JObject();
                string title = "历史记录";
                string filename = title + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xls";
                NPOIHelper noh = new NPOIHelper();
                // Output goes to the path taken from the input.
                string SaveFile = filepath;
                noh.SaveFile = SaveFile;
                noh.WriteToCell("sheet1", 0, 0, "临时身份");
                noh.WriteToCell("sheet1", 0, 1, "永久身份");
                noh.WriteToCell("sheet1", 0, 2, "消息类型");
                noh.WriteToCell("sheet1", 0, 3, "消息内容");
                noh.WriteToCell("sheet1", 0, 4, "对话开始时间");
                noh.WriteToCell("sheet1", 0, 5, "对话结束时间");
                noh.WriteToCell("sheet1", 0, 6, "客服消息总数");
                noh.WriteToCell("sheet1", 0, 7, "访客消息总数");
                // kkk never changes, so every record goes to "sheet1", the same sheet as the
                // headers.
                int kkk = 1;
                //向其中一个sheet写入数据
                for (int i = 0; i < ja.Count; i++)
                {
                    string tmpsource = "";
                    // row starts at 0, so record i lands on row i+1 below the headers; for
                    // example, 3 records fill rows 1 to 3. A missing key makes ToString throw,
                    // which stops the export.
                    noh.WriteToCell("sheet" + kkk, row + 1, 0, ja[i]["sid"].ToString());
                    noh.WriteToCell("sheet" + kkk, row + 1, 1, ja[i]["cid"].ToString());
                    // Source codes 0 to 3 map to customer, agent, system and opening-message
                    // labels; any other value leaves the column empty.
                    if (ja[i]["source"].ToString() == "0")
                    {
                        tmpsource = "客户:";
                    }
                    else if (ja[i]["source"].ToString() == "2")
                    {
                        tmpsource = "系统消息:";
                    }
                    else if (ja[i]["source"].ToString() == "1")
                    {
                        tmpsource = "客服:";
                    }
                    else if (ja[i]["source"].ToString() == "3")
                    {
                        tmpsource = "开场白消息:";
                    }
                    noh.WriteToCell("sheet" + kkk, row + 1, 2, tmpsource);
                    noh.WriteToCell("sheet" + kkk, row + 1, 3, ja[i]["content"].ToString());
                    noh.WriteToCell("sheet" + kkk, row + 1, 4, ja[i]["createtime"].ToString());
                    noh.WriteToCell("sheet" + kkk, row + 1, 5, ja[i]["endtime"].ToString());
                    noh.WriteToCell("sheet" + kkk, row + 1, 6, ja[i]["vismsgcount"].ToString());
                    noh.WriteToCell("sheet" + kkk, row + 1, 7, ja[i]["cusmsgcount"].ToString());
                    row++;
                }
                // Saving happens only after every row is written, so a failure partway through the
                // loop saves nothing.
                noh.SaveAsFile();
                result = true;
            }
            catch (Exception er)
            {
                // Only this exact message is reported to the caller as "cancel"; other errors are
                // logged and leave "error" empty.
                if (er.Message == "no file!")
                {
                    retStr = "cancel";
                }
                else
                {
                    MyDebug.debug("历史记录获取表格数据异常", er);
                }
            }
            // Both keys are always present, whatever the outcome.
            retObj.Add("success", result);
            retObj.Add("error", retStr);
            return retObj.ToString();
        }
    }
}
