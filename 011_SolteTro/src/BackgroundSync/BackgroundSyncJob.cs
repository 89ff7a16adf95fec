using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Web;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Zoos_Http;
using SolteTro;
using SolteTro.LR;
using SolteTro.LR.DS;
using SolteTro.LR.Properties;
using SolteTro.LR.IPManager;
using Access;
using SettingsSync;

namespace BackgroundSync
{
    /// <summary>
    ///本地IP管理后台任务：
    ///1.查询本地IP记录
    ///2.导出Excel
    ///3.向服务器同步添加、修改、删除的IP记录
    /// </summary>

    internal class BackgroundSyncJob
    {

        public bool StopRequested;

        public object Mode;

        string whereText;             //查询条件
        string orderText;             //排序方式
        string columnFilter;          //查询字段
        string category;              //查询类别

        private BackgroundWorker worker;    //线程控制器

        string target;                //接收结果的窗口
        string action;                //请求动作
        string keyword;               //查询关键字

        object[] parameter;           //请求参数


        /// <summary>
        /// 建立请求指令
        /// </summary>
        /// <param name="target">接收结果的窗口</param>
        /// <param name="action">请求动作</param>
        /// <param name="category">查询类别</param>
        /// <param name="keyword">查询关键字</param>
        /// <param name="parameter">参数</param>
        public BackgroundSyncJob(string target, string action, string category, string keyword, object[] parameter)
        {
            StopRequested = false;

            Mode = string.Empty;
            this.whereText = string.Empty;
            this.orderText = string.Empty;
            this.columnFilter = string.Empty;
            this.category = string.Empty;
            this.parameter = new object[0];

            this.target = target;          //接收结果的窗口
            this.action = action;          //请求动作
            this.category = category;      //查询类别
            this.keyword = keyword;        //查询关键字
            this.parameter = parameter;    //参数

            //创建线程对象
            worker = new BackgroundWorker();
            //支持取消异步线程
            worker.WorkerSupportsCancellation = true;
            //建立事件委托
            worker.DoWork += new DoWorkEventHandler(Http);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(ReslutBack);
        }

        /// <summary>
        /// 开始请求
        /// </summary>
        public void StartIfIdle()
        {
            //线程空闲时才启动
            if (!worker.IsBusy)
            {
                Mode = action;
                worker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// 启动本地IP表查询
        /// </summary>
        private void StartLocalSearch()
        {
            if (worker.IsBusy)
            {
                return;
            }

            Mode = LookupString(460874);
            orderText = LookupString(153378);
            whereText = BuildFilter();

            object[] args = new object[4];
            args[0] = TypeOperation.ToInt(parameter[0]);
            args[1] = TypeOperation.ToInt(parameter[1]);
            args[2] = whereText;
            args[3] = orderText;

            worker.RunWorkerAsync(args);
        }

        /// <summary>
        /// 发送后台服务请求
        /// </summary>
        private void Http(object sender, DoWorkEventArgs e)
        {

            BackgroundWorker bkWorker = sender as BackgroundWorker;

            StreamReader reader = null;

            try
            {
                object[] obj = (object[])e.Argument;

                if (string.Compare((string)Mode, LookupString(460896)) == 0)
                {
                    //访问本地IP表信息
                    int ss = 0;
                    CustomIPDS TempDT = IPManageData.SearchData((int)obj[0], (int)obj[1], ref ss,
                        obj[2].ToString(), obj[3].ToString());

                    e.Result = new object[] { "True", TempDT, ss };
                }
                else if (string.Compare((string)Mode, LookupString(460874)) == 0)
                {
                    //访问本地IP表信息
                    int ss = 0;
                    CustomIPDS TempDT = IPManageData.SearchData((int)obj[0], (int)obj[1], ref ss,
                        obj[2].ToString(), obj[3].ToString());

                    e.Result = new object[] { "True", TempDT, ss };

                    return;
                }
                else if (string.Compare((string)Mode, LookupString(213578)) == 0)
                {
                    string serverpath = parameter[0].ToString();

                    CustomIPDS tableData = (CustomIPDS)IPManageData.GetAllRecord();

                    if (tableData.dtIP.Rows.Count == 0)
                    {
                        e.Result = new object[] { "True", "数据为空" };

                        return;
                    }

                    NPOIHelper excel = new NPOIHelper(serverpath);

                    excel.SaveFile = serverpath;

                    int sheet = 0, row = 0;

                    //定义Excel Title
                    string[] Title = new string[6] { "ID", "IP_NUMBER", "IP_VERSION", "GETCOUNT", "ADDCOUNT", "STATE" };

                    foreach (DataRow r in tableData.dtIP.Rows)
                    {
                        //新建工作表并写入表头
                        if (row == 59999 || row == 0)
                        {
                            row = 0;
                            sheet++;

                            for (int j = 0; j < Title.Length; j++)
                            {
                                excel.WriteToCell("Sheet" + sheet.ToString(), 0, j,
                                    Title[j].Replace(LookupString(49934), LookupString(10860))
                                        .Replace(LookupString(108240), LookupString(49816)));
                            }

                            //Excel表格样式
                            excel.SetDefaultColumnWidth("Sheet" + sheet.ToString(), 15);
                        }

                        //数据
                        int col = 0;
                        foreach (string s in Title)
                        {
                            excel.WriteToCell("Sheet" + sheet.ToString(), row + 1, col, r[s].ToString());
                            col++;
                        }

                        row++;
                    }

                    //测试文件保存路径是否错误
                    try
                    {
                        excel.SaveAsFile();

                        e.Result = new object[] { "True" };
                    }
                    catch (Exception exm)
                    {
                        e.Result = new object[] { LookupString(14732) };

                        DebugLogger.debug(exm);
                    }

                    return;
                }

                HttpHandler http = new HttpHandler();
                http.PostMode = 2;
                http.KeepAlive = true;

                int retry = 0;
                while (true)
                {
                    if (retry > 0)
                    {
                        http.AddPostKey("serviceName", "");
                    }

                    http.AddPostKey("siteid", PublicData.siteid);
                    http.AddPostKey("HttpUUID", PublicData.Instance.GetSNInfo());
                    http.AddPostKey("action", (string)Mode);

                    //获取本地最大时间
                    if (string.Compare((string)Mode, LookupString(36770)) == 0)
                    {
                        long times = IPManageData.GetMaxTicks();
                        http.AddPostKey("tick", times.ToString());
                    }
                    //添加IP操作
                    else if (string.Compare((string)Mode, LookupString(36740)) == 0)
                    {
                        http.AddPostKey(LookupString(15234), Settings.Default.loginname);

                        //获取压缩数据
                        MemoryStream ms = new MemoryStream();
                        StreamWriter sw = new StreamWriter(ms);
                        char sp = ' ';
                        string data = CheckData.IpToInt(parameter[0].ToString()).ToString();
                        data = data + sp + CheckData.IpToInt(parameter[1].ToString()).ToString();
                        data = data + sp + HttpUtility.UrlEncode(parameter[2].ToString());
                        data = data + sp + HttpUtility.UrlEncode(parameter[3].ToString());
                        data = data + sp + HttpUtility.UrlEncode(parameter[4].ToString());
                        sw.WriteLine(data);
                        sw.Flush();
                        MemoryStream ms1 = new MemoryStream();
                        ZipClass.CompressStream(ms, ms1);

                        http.AddPostZipFile("Json", ms1);
                    }
                    //修改IP操作
                    else if (string.Compare((string)Mode, LookupString(36750)) == 0)
                    {
                        http.AddPostKey(LookupString(15234), Settings.Default.loginname);

                        //获取压缩数据
                        MemoryStream ms = new MemoryStream();
                        StreamWriter sw = new StreamWriter(ms);
                        char sp = ' ';
                        string data = CheckData.Check_Int(parameter[0].ToString()).ToString();
                        data = data + sp + CheckData.IpToInt(parameter[1].ToString()).ToString();
                        data = data + sp + CheckData.IpToInt(parameter[2].ToString()).ToString();
                        data = data + sp + HttpUtility.UrlEncode(parameter[3].ToString());
                        data = data + sp + HttpUtility.UrlEncode(parameter[4].ToString());
                        data = data + sp + parameter[5].ToString();
                        data = data + sp + parameter[6].ToString();
                        sw.WriteLine(data);
                        sw.Flush();
                        MemoryStream ms1 = new MemoryStream();
                        ZipClass.CompressStream(ms, ms1);

                        http.AddPostZipFile("Json", ms1);
                    }
                    //删除IP操作
                    else if (string.Compare((string)Mode, LookupString(36802)) == 0)
                    {
                        http.AddPostKey("ID", parameter[0].ToString());
                        http.AddPostKey(LookupString(20290), parameter[1].ToString());
                    }

                    if (bkWorker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    if (StopRequested)
                    {
                        e.Result = new object[] { LookupString(14716) };
                        return;
                    }

                    //提交并获得返回的流
                    string url = PublicData.Instance.serverurl + LookupString(36812);
                    reader = http.GetUrlStream(url + (string)BrowserStartupHelper.ReadConfigValue());

                    if (http.Error)
                    {
                        retry++;
                        if (retry < 3)
                        {
                            continue;
                        }

                        e.Result = new object[] { LookupString(14732), http.ErrorMsg };
                        return;
                    }

                    break;
                }

                string Retinfo = http.Headers[LookupString(14742)];

                if (string.Compare((string)Mode, LookupString(36770)) != 0)
                {
                    Hashtable hst = new Hashtable();

                    long readLen = http.WebResponse.ContentLength;
                    if ((reader != null) && (readLen > 0))
                    {
                        char sp = '|';
                        string heads;
                        while ((heads = reader.ReadLine()) != null)
                        {
                            if (bkWorker.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }

                            string[] spdata = heads.Split(new char[] { sp });
                            if (spdata.Length < 2)
                                continue;

                            if (!hst.Contains(spdata[0]))
                            {
                                hst.Add(spdata[0], HttpUtility.UrlDecode(spdata[1]));
                            }
                        }
                    }

                    //添加IP
                    if (string.Compare((string)Mode, LookupString(36740)) == 0)
                    {
                        if (!string.IsNullOrEmpty(Retinfo) && Retinfo.IndexOf(LookupString(14732)) > -1)
                        {
                            e.Result = new object[] { LookupString(14732) };
                            return;
                        }

                        Retinfo = hst[LookupString(14742)] as string;
                        if (string.Compare(Retinfo, LookupString(14732)) == 0)
                        {
                            e.Result = new object[] { LookupString(14732) };
                            return;
                        }

                        int id = CheckData.Check_Int(Retinfo);
                        long timeMark = CheckData.Check_Long(hst["nowtick"]);

                        if (IPManageData.AddRecord(id, parameter[0].ToString(), parameter[1].ToString(),
                            parameter[2].ToString(), parameter[3].ToString(), timeMark,
                            parameter[4].ToString(), Settings.Default.loginname))
                        {
                            e.Result = new object[] { "True", parameter[0], parameter[1], parameter[2],
                                parameter[3], parameter[4], timeMark, id };

                            ((IPManageData)IPManageData.Instance).LoadLocalIP();
                        }
                        else
                        {
                            e.Result = new object[] { LookupString(14732) };
                        }
                        return;
                    }

                    //修改IP
                    if (string.Compare((string)Mode, LookupString(36750)) == 0)
                    {
                        if (!string.IsNullOrEmpty(Retinfo) && Retinfo.IndexOf(LookupString(14732)) > -1)
                        {
                            e.Result = new object[] { LookupString(14732) };
                            return;
                        }

                        Retinfo = hst[LookupString(14742)] as string;
                        if (string.Compare(Retinfo, LookupString(14732)) == 0)
                        {
                            e.Result = new object[] { LookupString(14732) };
                            return;
                        }

                        if (string.Compare(Retinfo, "True") == 0)
                        {
                            long timeMark = CheckData.Check_Long(hst["nowtick"]);
                            int id = CheckData.Check_Int(parameter[0]);
                            string ipNumber = parameter[1].ToString();
                            string ipVersion = parameter[2].ToString();
                            string getCount = parameter[3].ToString();
                            string addCount = parameter[4].ToString();
                            int ipState = CheckData.Check_Int(parameter[5]);
                            string memo = parameter[6].ToString();

                            if (IPManageData.EditRecord(id, ipNumber, ipVersion, getCount, addCount, timeMark,
                                ipState, memo, Settings.Default.loginname))
                            {
                                e.Result = new object[] { "True", parameter[0], parameter[1], parameter[2],
                                    parameter[3], parameter[4], ipState, timeMark, memo };

                                ((IPManageData)IPManageData.Instance).LoadLocalIP();
                            }
                            else
                            {
                                e.Result = new object[] { LookupString(14732) };
                            }
                        }
                        else
                        {
                            e.Result = new object[] { LookupString(14732) };
                        }
                        return;
                    }

                    //删除IP
                    if (string.Compare((string)Mode, LookupString(36802)) == 0)
                    {
                        if (!string.IsNullOrEmpty(Retinfo) && Retinfo.IndexOf(LookupString(14732)) > -1)
                        {
                            e.Result = new object[] { LookupString(14732) };
                            return;
                        }

                        Retinfo = hst[LookupString(14742)] as string;
                        if (string.Compare(Retinfo, LookupString(14732)) == 0)
                        {
                            e.Result = new object[] { LookupString(14732) };
                            return;
                        }

                        if (string.Compare(Retinfo, "True") == 0)
                        {
                            long timeMark = CheckData.Check_Long(hst["nowtick"]);
                            int id = CheckData.Check_Int(parameter[0]);
                            int ipState = CheckData.Check_Int(parameter[1]);

                            if (IPManageData.DelRecord(id, ipState, timeMark))
                            {
                                e.Result = new object[] { "True", id };

                                ((IPManageData)IPManageData.Instance).LoadLocalIP();
                            }
                            else
                            {
                                e.Result = new object[] { LookupString(14732) };
                            }
                        }
                        else
                        {
                            e.Result = new object[] { LookupString(14732) };
                        }
                        return;
                    }

                    return;
                }

                if (string.IsNullOrEmpty(Retinfo))
                {
                    e.Result = new object[] { LookupString(14732), LookupString(14748) };
                    return;
                }

                if (Retinfo.EndsWith("True"))
                {
                    MemoryStream ms = null;

                    long bytesToRead = http.WebResponse.ContentLength;
                    if ((reader != null) && (bytesToRead > 0))
                    {
                        byte[] data = new byte[bytesToRead];
                        long bufferSize = 1024;
                        byte[] buffer = new byte[bufferSize];
                        long readCount = 1;
                        long offset = 0;

                        while (readCount > 0)
                        {
                            readCount = reader.BaseStream.Read(buffer, 0, (int)bufferSize);
                            if (readCount > 0)
                            {
                                Array.Copy(buffer, 0, data, offset, readCount);
                                offset += readCount;

                                if (StopRequested)
                                {
                                    reader.Close();
                                    reader = null;
                                    e.Result = new object[] { LookupString(14716) };
                                    return;
                                }

                                if (bkWorker.CancellationPending)
                                {
                                    reader.Close();
                                    reader = null;
                                    e.Cancel = true;
                                    return;
                                }
                            }
                        }

                        reader.Close();
                        reader = null;

                        if (StopRequested)
                        {
                            e.Result = new object[] { LookupString(14716) };
                            return;
                        }

                        ms = new MemoryStream(data);
                        ms.Position = 0;
                    }

                    if (ms != null)
                    {
                        ms.Close();
                    }

                    e.Result = new object[] { "True" };
                    return;
                }

                e.Result = new object[] { Retinfo, LookupString(14732) };
            }
            catch (Exception ex)
            {
                e.Result = new object[] { LookupString(14732), ex.Message };

                DebugLogger.debug(LookupString(460940) + ex.ToString());
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader = null;
                }
            }
        }

        /// <summary>
        /// 返回服务器请求数据
        /// </summary>
        private void ReslutBack(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                JObject jResult;

                if (e.Cancelled)
                {
                    return;
                }

                if (e.Error != null)
                {
                    jResult = new JObject();
                    jResult.Add(LookupString(272590), e.Error.Message);

                    ClientSession.SendCopyDataMessage(target, LookupString(272602), JsonConvert.SerializeObject(jResult));
                }
                else
                {
                    object[] result = (object[])e.Result;

                    //出现错误显示信息
                    if (result[0].ToString().EndsWith(LookupString(14732)))
                    {
                        MessageBox.Show((string)ApiFacade.SessionProvider.GetCurrentUser());
                    }
                    else if (string.Compare(result[0].ToString(), "True") == 0)
                    {
                        if (string.Compare((string)Mode, LookupString(36770)) == 0)
                        {
                            //同步完成后查询本地数据
                            Mode = LookupString(460874);
                            StartLocalSearch();
                        }
                        else if (string.Compare((string)Mode, LookupString(460874)) == 0)
                        {
                            CustomIPDS tableData = (CustomIPDS)result[1];
                            JArray rows = new JArray();
                            jResult = new JObject();

                            try
                            {
                                foreach (DataRow dr in tableData.dtIP.Rows)
                                {
                                    JObject item = new JObject();
                                    item.Add("ID", dr["ID"].ToString());
                                    item.Add(LookupString(15248), dr[LookupString(238670)].ToString());
                                    item.Add(LookupString(240070), dr[LookupString(240070)].ToString());
                                    item.Add("GETCOUNT", dr["GETCOUNT"].ToString());
                                    item.Add("ADDCOUNT", dr["ADDCOUNT"].ToString());
                                    item.Add("tick", dr["tick"].ToString());
                                    item.Add(LookupString(20290), dr[LookupString(20290)].ToString());
                                    item.Add("STATE", dr["STATE"].ToString());
                                    item.Add("IP_NUMBER", dr["IP_NUMBER"].ToString());
                                    item.Add("IP_VERSION", dr["IP_VERSION"].ToString());
                                    item.Add(LookupString(15234), dr[LookupString(15234)].ToString());
                                    item.Add(LookupString(460992), dr[LookupString(460992)].ToString());
                                    item.Add(LookupString(461622), dr[LookupString(461622)].ToString());
                                    item.Add(LookupString(461692), dr[LookupString(461692)].ToString());
                                    rows.Add(item);
                                }

                                jResult.Add(LookupString(272072), LookupString(65070));
                            }
                            catch
                            {
                                jResult.Add(LookupString(272072), LookupString(65022));
                            }

                            jResult.Add(LookupString(725736), (int)result[2]);
                            jResult.Add(LookupString(424984), rows);

                            ClientSession.SendCopyDataMessage(target, LookupString(835406), JsonConvert.SerializeObject(jResult));
                        }
                        else if (string.Compare((string)Mode, LookupString(36740)) == 0)
                        {
                            jResult = new JObject();
                            jResult.Add(LookupString(272072), LookupString(65070));

                            ClientSession.SendCopyDataMessage(target, LookupString(835458), JsonConvert.SerializeObject(jResult));
                        }
                        else if (string.Compare((string)Mode, LookupString(36750)) == 0)
                        {
                            jResult = new JObject();
                            jResult.Add(LookupString(272072), LookupString(65070));

                            ClientSession.SendCopyDataMessage(target, LookupString(835516), JsonConvert.SerializeObject(jResult));
                        }
                        else if (string.Compare((string)Mode, LookupString(36802)) == 0)
                        {
                            jResult = new JObject();
                            jResult.Add(LookupString(272072), LookupString(65070));

                            ClientSession.SendCopyDataMessage(target, LookupString(835576), JsonConvert.SerializeObject(jResult));
                        }
                        else if (string.Compare((string)Mode, LookupString(213578)) == 0)
                        {
                            jResult = new JObject();

                            if (result.Length > 1)
                            {
                                if (string.Compare(result[1].ToString(), "数据为空") == 0)
                                {
                                    jResult.Add(LookupString(272072), LookupString(65022));
                                }
                            }
                            else
                            {
                                jResult.Add(LookupString(272072), LookupString(65070));
                            }

                            ClientSession.SendCopyDataMessage(target, LookupString(835634), JsonConvert.SerializeObject(jResult));
                        }
                    }
                    else
                    {
                        if (string.Compare(result[0].ToString(), LookupString(14716)) == 0)
                        {
                            StopRequested = false;
                            return;
                        }

                        MessageBox.Show(result[0].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                DebugLogger.debug(LookupString(461006) + ex.ToString());
            }
        }

        /// <summary>
        /// 生成本地查询条件
        /// </summary>
        private string BuildFilter()
        {
            string field = category;

            if (string.Compare(field, (string)ApiFacade.SessionProvider.GetFirstKeyPart()) == 0)
            {
                columnFilter = LookupString(0);
            }
            else if (string.Compare(field, (string)ApiFacade.SessionProvider.GetSecondKeyPart()) == 0)
            {
                columnFilter = LookupString(179062);
            }
            else if (string.Compare(field, (string)ApiFacade.SessionProvider.GetThirdKeyPart()) == 0)
            {
                columnFilter = LookupString(179074);
            }
            else if (string.Compare(field, (string)ApiFacade.SessionProvider.GetFourthKeyPart()) == 0)
            {
                columnFilter = LookupString(70686);
            }
            else if (string.Compare(field, (string)ApiFacade.SessionProvider.GetFifthKeyPart()) == 0)
            {
                columnFilter = LookupString(99996);
            }

            string where = LookupString(164274) + columnFilter + LookupString(199720);

            string text = keyword;
            if (string.IsNullOrEmpty(text) ||
                string.Compare(text, (string)LrHBcn1LPxySF2pTVQ2.DefaultTexts.GetSecondaryText1()) == 0)
            {
                return where;
            }

            where = string.Concat(new string[] { where, LookupString(460704), text, LookupString(460742), text,
                LookupString(460780), text, LookupString(460828), text, LookupString(111492) });

            return where;
        }

        /// <summary>
        /// 读取资源字符串
        /// </summary>
        internal static string LookupString(int id)
        {
            return (string)ResourceHost.ResourceLookup.GetString(id);
        }
    }

}
