/*
 * Exports chat records whose caption contains the robot name to a JSON file the user picks, as
 * training data. The handler loads matching rows through GetListByParamAsync with Dapper
 * parameters and drops any row whose text contains ***. It then shows a SaveFileDialog and walks
 * the remaining rows in the order returned, pairing robot messages into from and to objects and
 * folding other messages into whichever object is being built. Each completed object is serialized
 * as indented JSON and written in turn, so the file holds a sequence of JSON objects rather than
 * one array. The chosen path is kept through ReadAndWriteData between calls.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.IO;
using System.Data;
using System.Windows;
using Chromium;
using Chromium.Remote;
using Chromium.Remote.Event;
using Net.HtmlUI.ChromiumCore;
using Dapper;
using NPOI.HSSF.UserModel;
using HistoryRecord.Common;
using HistoryRecord.Model;
using System.Windows.Forms;
using System.Web;
using HistoryRecord.Model.Dtos;
using HistoryRecord.Model.Jsons;
using HistoryRecord.Model.Jsons.ExportHtmlOrExcel;
using Newtonsoft.Json;
using HistoryRecord.Model.SqliteModel.Chart;

namespace HistoryRecord.BusinessLogic
{
    public partial class ExportFrmBLL : JSObject
    {
        /// <summary>
        /// Being async void, the handler cannot be awaited by its caller, and an exception thrown
        /// after the await does not reach that caller.
        /// </summary>
        public async void MainForm_GetExportChatForLearn(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            var robotName = PublicData.Instance.RobotName;
            var sql = "SELECT * FROM chatwords WHERE Caption LIKE @CaptionLike";
            var param = new DynamicParameters();
            // Wrapping the robot name in % makes LIKE match captions that contain it anywhere. The
            // name is passed as a parameter rather than concatenated into the SQL.
            param.Add("CaptionLike", "%" + robotName + "%");

            var chats = await this.GetListByParamAsync<ChatWords>(sql, param);
            List<ChatWords> chatForTrain = new List<ChatWords>();

            //先一次性把符合格式的对话按顺序加入到集合中，旺旺有一部分消息包含有***,这段代码用于过滤掉他们
            foreach (var l in chats)
            {
                if (l.text.Contains("***"))
                {
                    continue;
                }

                chatForTrain.Add(l);
            }

            var saveFileDialogPath = Common.ReadAndWriteData.GetData("MessageLearnSaveFileDialogFilePath");
            // An empty stored path falls back to the process working directory.
            saveFileDialogPath = saveFileDialogPath == "" ? Environment.CurrentDirectory : saveFileDialogPath;

            ExportRobotLearn exportRobotLearn = new ExportRobotLearn
            {
                saveFileDialogPath = saveFileDialogPath,
            };

            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "Json文件(*.json)|*.json|所有文件(*.*)|*.*";
            sfd.FileName = "学习数据_" + DateTime.Now.ToString("yyyyMMddHHmm");
            sfd.InitialDirectory = exportRobotLearn.saveFileDialogPath;
            var result = sfd.ShowDialog();

            if (result == DialogResult.OK)
            {
                // The full chosen file name is stored under the same key read above, so the next
                // export's dialog starts from it.
                Common.ReadAndWriteData.SetData("MessageLearnSaveFileDialogFilePath", sfd.FileName);

                // FileMode.Create overwrites an existing file of the same name.
                FileStream file = new FileStream(sfd.FileName, FileMode.Create);
                StreamWriter restart = new StreamWriter(file);

                // Both counters act as flags. They stay 0 until the first robot message, so
                // non-robot rows before it are ignored.
                int fromCount = 0;
                int toCount = 0;
                ChatForLearn from = new ChatForLearn();
                ChatForLearn to = new ChatForLearn();

                foreach (ChatWords c in chatForTrain)
                {
                //如果当前消息是机器人的消息
                if (c.messagedirection == 3)
                    {
                    //如果机器人已经发送过消息且没有接收到对方的消息
                    if (fromCount != 0 && toCount == 0)
                            {
                        //保存但不写入文件
                        from.content = from.content.Trim();
                        continue;
                    }

                //开始标记
                fromCount = 1;
                toCount = 1;

                    // Robot messages alternate between from and to. When from is empty, the
                    // message becomes from and is written at once. Otherwise it becomes to, is
                    // written, and both objects are reset. For robot rows R1, R2 and R3 in a row,
                    // R1 is written as from, R2 as to, and R3 as a new from.
                    if (from.content == null)
                        {
                        // Robot text is written as stored, while other messages pass through
                        // Common.JAP.JAPDecode.
                        from.content = c.text;
                        from.time = c.amendtime.ToString("yyyy-MM-dd HH:mm:ss");

                        string jsonData = JsonConvert.SerializeObject(from, Formatting.Indented);
                        restart.WriteLine(jsonData);
                    }
                    else
                        {
                        to.content = c.text;
                        to.time = c.amendtime.ToString("yyyy-MM-dd HH:mm:ss");
                        from = new ChatForLearn();

                        string jsonData = JsonConvert.SerializeObject(to, Formatting.Indented);
                        restart.WriteLine(jsonData);
                        to = new ChatForLearn();
                    }
                    }
                    else
                {
                    if (fromCount == 1 && toCount == 1)
                    {
                        // Decoded non-robot text goes to from while from holds text and to is
                        // still empty. Otherwise it goes to to, starting it or appending to it.
                        if (from.content == null)
                        {
                            if (to.content == null)
                            {
                                to.content = Common.JAP.JAPDecode(c.text);
                            }
                            else
                            {
                                to.content += Common.JAP.JAPDecode(c.text);
                            }
                        }
                        else
                        {
                            if (to.content == null)
                            {
                                from.content += Common.JAP.JAPDecode(c.text);
                            }
                            else
                            {
                                to.content += Common.JAP.JAPDecode(c.text);
                            }
                        }
                    }
                }

                }

                // Closing the writer flushes the buffered JSON to the file before the stream
                // itself is closed.
                restart.Close();
                file.Close();

                System.Windows.Forms.MessageBox.Show("训练数据已成功导出", "导出成功");
            }
        }
    }
}
