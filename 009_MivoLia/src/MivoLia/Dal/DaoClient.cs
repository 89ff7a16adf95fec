/*
 * Bridges a desktop client's fan-archive screens to a remote archive service over HTTP and to a
 * local SQLite table named tb_fans. Public methods take a JSON string and return a JSON string
 * with a success flag and an error message, plus a list, total or data payload where there is one.
 * Local database work and the profile update run between LockHistoryClass.LockFlagEnter and
 * LockFlagExit. GetArchiveData pulls remote rows newer than the local maximum ticks and stores
 * them through SaveArchiveData. The remaining remote calls add the site id to the caller's JSON
 * and pass the service's reply through.
 */
using System;
using System.Data.SQLite;
using System.Text;
using MivoLia.Codes;
using MivoLia.Codes.Common;
using MivoLia.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MivoLia.Dal
{
  public class DaoClient
  {
    /// <summary>
    /// Fan-record columns in the order used for both writing and reading. SaveArchiveData emits
    /// these 19 values and then the 10 MarkFields, so each inserted tuple has 29 quoted values.
    /// GetClientData and GetInForByOpenid use the same names as the keys of each returned record.
    /// </summary>
    private static readonly string[] DocFields = new string[]
    {
      "open_id", "dy_open_id", "nickname", "avatar", "gender", "age", "telephone", "wechat", "city",
      "leads_level", "tag_list", "is_follow", "s_remarkname", "s_mobile", "s_wechat", "s_customer",
      "s_tags", "s_remark", "ticks"
    };

    private static readonly string[] MarkFields = new string[]
    {
      "mark1", "mark2", "mark3", "mark4", "mark5", "mark6", "mark7", "mark8", "mark9", "mark10"
    };

    /// <summary>
    /// Keys given empty strings when GetInForByOpenid finds no row, so the caller gets a blank
    /// record with these 9 keys instead of an empty object.
    /// </summary>
    private static readonly string[] EmptyDocFields = new string[]
    {
      "s_remarkname", "s_mobile", "s_remark", "s_wechat", "avatar", "nickname", "city", "gender", "s_customer"
    };

    /// <summary>
    /// Each listed key must be present in the input: a missing one makes ToString throw, and the
    /// exception message becomes the returned error. The reply is {"success", "error"}, and error
    /// stays empty on success.
    /// </summary>
    public static string SaveFansClient(string para)
    {
      JObject jobject = new JObject();
      bool flag = true;
      string str = "";
      try
      {
        LockHistoryClass.LockFlagEnter();
        JObject jobject1 = JObject.Parse(para);
        string str1 = jobject1["dyid"].ToString();
        string str2 = jobject1["openid"].ToString();
        string str3 = jobject1["remarkname"].ToString();
        string str4 = jobject1["mobile"].ToString();
        string str5 = jobject1["wechat"].ToString();
        string str6 = jobject1["customer"].ToString();
        string str7 = jobject1["remark"].ToString();
        string str8 = jobject1["nickname"].ToString();
        string str9 = jobject1["avatar"].ToString();
        string str10 = jobject1["gender"].ToString();
        string str11 = jobject1["city"].ToString();
        // A false result from UpDoc covers both a server refusal and any exception it caught and
        // logged itself.
        if (!UpDoc(str1, str2, str3, str4, str5, str6, str7, str8, str9, str10, str11))
        {
          flag = false;
          str = "修改服务器档案失败!";
        }
      }
      catch (Exception ex)
      {
        flag = false;
        str = ex.Message;
        ErrorLog.AddErrorLog(ex, "设置档案信息异常");
      }
      finally
      {
        LockHistoryClass.LockFlagExit();
      }
      jobject.Add("success", flag);
      jobject.Add("error", str);
      return jobject.ToString();
    }

    /// <summary>
    /// Arguments are cast to string, so a non-string argument throws inside the try and yields
    /// false. The result is true only when the service's "success" field parses as true. Network,
    /// parse and missing-key failures are logged and return false.
    /// </summary>
    private static bool UpDoc(object dyid, object openid, object remarkname, object mobile, object Wechat, object customer, object Remark, object nickname, object avatar, object gender, object city)
    {
      bool flag = false;
      try
      {
        string url = "http://api.fansarchive.example/api/Client.ashx?action=updatefansinfo";
        JObject paramsObj = new JObject();
        paramsObj.Add("siteid", (string) AsApplication.Siteid);
        paramsObj.Add("dyid", (string) dyid);
        paramsObj.Add("openid", (string) openid);
        paramsObj.Add("remarkname", (string) remarkname);
        paramsObj.Add("mobile", (string) mobile);
        paramsObj.Add("wechat", (string) Wechat);
        paramsObj.Add("customer", (string) customer);
        paramsObj.Add("remark", (string) Remark);
        paramsObj.Add("nickname", (string) nickname);
        paramsObj.Add("avatar", (string) avatar);
        paramsObj.Add("gender", (string) gender);
        paramsObj.Add("city", (string) city);
        string jsonReq = HttpUtil.SendHttpPost(url, paramsObj.ToString());
        JObject json = JObject.Parse(jsonReq);
        bool isSuccess = bool.Parse(json["success"].ToString());
        if (isSuccess)
          flag = true;
      }
      catch (Exception ex)
      {
        ErrorLog.AddErrorLog(ex, "修改服务器访客档案异常");
      }
      return flag;
    }

    /// <summary>
    /// Incremental sync that calls itself until nothing remains. The watermark comes from the local
    /// MAX(ticks), and an empty watermark is sent as "0". The method returns true when a successful
    /// reply has an empty error and an empty data array, or when a failed reply's error is exactly
    /// "no file". Otherwise it saves the returned rows and recurses only if the save reported a
    /// nonzero count. A zero count or any exception returns false. GetMaxTick and SaveArchiveData
    /// each take and release the lock themselves, so the lock is not held during the HTTP call or
    /// the recursive call.
    /// </summary>
    public static bool GetArchiveData()
    {
      string localpath = PublicClass.GetTordeLioDataPath((string) AsApplication.Siteid, MivoLia.Common.PublicClass.DouYinDBname);
      // Read before the request, because the server returns only rows newer than this ticks value.
      string localmax = GetMaxTick("tb_fans", localpath);
      bool flag1;
      try
      {
        JObject json = new JObject();
        json.Add("siteid", (string) AsApplication.Siteid);
        json.Add("ticks", localmax == "" ? "0" : localmax);
        string paras = json.ToString(Formatting.None);
        string url = "http://api.fansarchive.example/api/Client.ashx?action=csyncfans";
        string s = HttpUtil.SendHttpPost(url, paras);
        JObject jsonResult = JObject.Parse(s);
        bool finished;
        if (Convert.ToBoolean(jsonResult["success"].ToString()))
          finished = jsonResult["error"].ToString() == "" && JArray.Parse(jsonResult["data"].ToString()).Count == 0;
        else
          finished = jsonResult["error"].ToString() == "no file";
        if (finished)
        {
          flag1 = true;
        }
        else
        {
          int saved = SaveArchiveData(JArray.Parse(jsonResult["data"].ToString()));
          // The recursive call re-reads the local maximum, so after a successful save the next
          // request starts past the rows just stored.
          flag1 = saved != 0 && GetArchiveData();
        }
      }
      catch (Exception ex)
      {
        ErrorLog.AddErrorLog(ex, "获取客户档案数据");
        flag1 = false;
      }
      return flag1;
    }

    /// <summary>
    /// Returns 0 for a null or empty array without touching the database or the lock. Otherwise it
    /// returns whatever sqlServer.Insert reports, or 0 if an exception is thrown.
    /// </summary>
    private static int SaveArchiveData(object ja)
    {
      if (ja == null || ((JContainer) ja).Count == 0)
        return 0;
      string localpath = PublicClass.GetTordeLioDataPath((string) AsApplication.Siteid, MivoLia.Common.PublicClass.DouYinDBname);
      MivoLia.Common.SQLiteDataHelper sqlServer = MivoLia.Common.SQLiteDataHelper.GetSqlServer("data source=" + localpath);
      ErrorLog.AddLog("SaveArchiveData 同步数据为：" + ja.ToString());
      LockHistoryClass.LockFlagEnter();
      int num;
      try
      {
        // stringBuilder1 collects value tuples such as ('v1',...,'mark10'), and stringBuilder2
        // collects the matching open_id list ('id1',...). Each trailing comma is trimmed before
        // the call to Insert.
        StringBuilder stringBuilder1 = new StringBuilder();
        StringBuilder stringBuilder2 = new StringBuilder();
        stringBuilder2.Append("(");
        // The loop bound is 1, so only the element at index 0 is read.
        for (int index = 0; index < 1; index++)
        {
          JObject json = JObject.Parse(((JArray) ja)[index].ToString());
          stringBuilder1.Append("('");
          stringBuilder1.Append(string.Join("','", Array.ConvertAll(DocFields, field => SqlValue(json, field))));
          stringBuilder1.Append("','");
          stringBuilder1.Append(string.Join("','", Array.ConvertAll(MarkFields, field => SqlValue(json, field))));
          stringBuilder1.Append("'),");
          stringBuilder2.Append("'" + SqlValue(json, "open_id") + "',");
        }
        // The arguments are the table, the value tuples, the parenthesised open_id list and the
        // key column name "open_id".
        num = sqlServer.Insert("tb_fans", stringBuilder1.ToString().TrimEnd(','), stringBuilder2.ToString().TrimEnd(',') + ")", "open_id");
      }
      catch (Exception ex)
      {
        ErrorLog.AddErrorLog(ex, "保存粉丝档案数据异常");
        num = 0;
      }
      finally
      {
        LockHistoryClass.LockFlagExit();
      }
      return num;
    }

    /// <summary>
    /// Doubles every single quote so the value can sit inside the '...' literals built above. For
    /// example, O'Neil becomes O''Neil. A missing key throws, which the caller's catch turns into
    /// 0.
    /// </summary>
    private static string SqlValue(JObject json, string key)
    {
      return json[key].ToString().Replace("'", "''");
    }

    /// <summary>
    /// Returns MAX(ticks) of the table as text. An exception returns "", and GetArchiveData sends
    /// that as "0".
    /// </summary>
    private static string GetMaxTick(object tableName, object filepath)
    {
      LockHistoryClass.LockFlagEnter();
      try
      {
        MivoLia.Common.SQLiteDataHelper sqlServer = MivoLia.Common.SQLiteDataHelper.GetSqlServer("data source=" + (string) filepath);
        string sqlWhere = "1=1";
        return sqlServer.GetQuery((string) tableName, "MAX(ticks)", sqlWhere).ToString();
      }
      catch (Exception ex)
      {
        ErrorLog.AddErrorLog(ex, "按月份去最大tick异常");
        return "";
      }
      finally
      {
        LockHistoryClass.LockFlagExit();
      }
    }

    /// <summary>
    /// Page query over tb_fans with optional filters. The reply is {"success", "error", "list",
    /// "total"}. The list records use DocFields as keys, and total is the unpaged match count as a
    /// string. On failure only success is false; error stays empty, and list and total keep
    /// whatever was gathered before the exception.
    /// </summary>
    public static string GetClientData(string paras)
    {
      JObject jobject = new JObject();
      JArray jarray = new JArray();
      string str = "";
      bool flag = false;
      string s = "0";
      try
      {
        JObject json1 = JObject.Parse(paras);
        string json2 = json1["dyid"].ToString();
        string json3 = json1["customer"].ToString();
        string json4 = json1["wechat"].ToString();
        string json5 = json1["mobile"].ToString();
        string json6 = json1["remark"].ToString();
        // PageSize and PageIndex must be integer strings, because int.Parse throws otherwise and
        // the catch handles it.
        int int32_1 = int.Parse(json1["PageSize"].ToString());
        int int32_2 = int.Parse(json1["PageIndex"].ToString());
        LockHistoryClass.LockFlagEnter();
        string path = PublicClass.GetTordeLioDataPath((string) AsApplication.Siteid, MivoLia.Common.PublicClass.DouYinDBname);
        SQLiteConnection conn = new SQLiteConnection("data source=" + path);
        conn.Open();
        SQLiteCommand command = new SQLiteCommand(conn);
        string sqlWhere = "";
        // "-1" is the sentinel for no account filter, so only other values restrict dy_open_id.
        if (json2 != "-1")
        {
          sqlWhere = sqlWhere + " dy_open_id=@dyid and";
          command.Parameters.Add(new SQLiteParameter("@dyid", (object) json2));
        }
        // An empty value or this exact placeholder label skips the customer filter.
        if (json3.Length > 0 && json3 != "归属客服")
        {
          sqlWhere = sqlWhere + " s_customer=@customer and";
          command.Parameters.Add(new SQLiteParameter("@customer", (object) json3));
        }
        // The wechat, mobile and remark filters are substring matches: the user text is wrapped in
        // % wildcards and bound as a parameter.
        if (json4.Length > 0)
        {
          sqlWhere = sqlWhere + " s_wechat like @wechat and";
          command.Parameters.Add(new SQLiteParameter("@wechat", (object) ("%" + json4 + "%")));
        }
        if (json5.Length > 0)
        {
          sqlWhere = sqlWhere + " s_mobile like @mobile and";
          command.Parameters.Add(new SQLiteParameter("@mobile", (object) ("%" + json5 + "%")));
        }
        if (json6.Length > 0)
        {
          sqlWhere = sqlWhere + " s_remark like @remark and";
          command.Parameters.Add(new SQLiteParameter("@remark", (object) ("%" + json6 + "%")));
        }
        // Each filter ends in " and", and Substring drops the last three characters. For example,
        // " dy_open_id=@dyid and" becomes "where dy_open_id=@dyid ", which leaves a space before
        // the limit clause.
        if (sqlWhere.Length > 0)
          sqlWhere = "where" + sqlWhere.Substring(0, sqlWhere.Length - 3);
        SQLiteParameter parameter1 = new SQLiteParameter("@pagesize", (object) int32_1);
        // PageIndex is 1-based. For example, PageIndex 3 with PageSize 20 gives OFFSET 40.
        SQLiteParameter parameter2 = new SQLiteParameter("@pageindex", (object) ((int32_2 - 1) * int32_1));
        command.Parameters.Add(parameter1);
        command.Parameters.Add(parameter2);
        command.CommandText = "select * from tb_fans " + sqlWhere + " limit @pagesize OFFSET @pageindex";
        using (SQLiteDataReader sqLiteDataReader1 = command.ExecuteReader())
        {
          while (sqLiteDataReader1.Read())
          {
            JObject json7 = new JObject();
            foreach (string field in DocFields)
              json7.Add(field, sqLiteDataReader1[field].ToString());
            jarray.Add(json7);
          }
          sqLiteDataReader1.Close();
        }
        // The command and its filter parameters are reused so the count matches the same rows as
        // the page query, without limit or offset.
        command.CommandText = "select count(*) as count from tb_fans " + sqlWhere;
        using (SQLiteDataReader sqLiteDataReader2 = command.ExecuteReader())
        {
          while (sqLiteDataReader2.Read())
            s = sqLiteDataReader2["count"].ToString();
          sqLiteDataReader2.Close();
        }
        conn.Close();
        flag = true;
      }
      catch (Exception ex)
      {
        ErrorLog.AddErrorLog(ex, "历史记录获取表格数据异常");
      }
      finally
      {
        LockHistoryClass.LockFlagExit();
      }
      jobject.Add("success", flag);
      jobject.Add("error", str);
      jobject.Add("list", jarray);
      jobject.Add("total", s);
      return jobject.ToString();
    }

    /// <summary>
    /// Reads one fan by open_id. The reply is {"success", "error", "userdoc"}. success is true
    /// whether or not a row exists.
    /// </summary>
    public static string GetInForByOpenid(string paras)
    {
      JObject jobject = new JObject();
      string str = "";
      bool flag = false;
      JObject json = new JObject();
      try
      {
        JObject json1 = JObject.Parse(paras);
        string json2 = json1["openid"].ToString();
        LockHistoryClass.LockFlagEnter();
        string path = PublicClass.GetTordeLioDataPath((string) AsApplication.Siteid, MivoLia.Common.PublicClass.DouYinDBname);
        SQLiteConnection conn = new SQLiteConnection("data source=" + path);
        conn.Open();
        SQLiteCommand command = new SQLiteCommand(conn);
        command.CommandText = "select * from tb_fans where open_id=@openid";
        SQLiteParameter parameter = new SQLiteParameter("@openid", (object) json2);
        command.Parameters.Add(parameter);
        SQLiteDataReader sqLiteDataReader = command.ExecuteReader();
        // Only the first matching row is read into the record.
        if (sqLiteDataReader.Read())
        {
          foreach (string field in DocFields)
            json.Add(field, sqLiteDataReader[field].ToString());
        }
        sqLiteDataReader.Close();
        // json["open_id"] is null exactly when no row was read, since a found row always adds
        // open_id from DocFields.
        if (json["open_id"] == null)
        {
          foreach (string field in EmptyDocFields)
            json.Add(field, "");
        }
        conn.Close();
        flag = true;
      }
      catch (Exception ex)
      {
        ErrorLog.AddErrorLog(ex, "根据openid获取粉丝档案");
      }
      finally
      {
        LockHistoryClass.LockFlagExit();
      }
      jobject.Add("success", flag);
      jobject.Add("error", str);
      jobject.Add("userdoc", json);
      return jobject.ToString();
    }

    /// <summary>
    /// Forwards the caller's JSON with the site id added as "bisid", and passes 15000 as the HTTP
    /// helper's third argument. An empty reply is treated as a timeout and thrown. The service's
    /// whole reply is returned under "data" even when it reports failure. In that case its "error"
    /// is copied to the top level and success is false.
    /// </summary>
    public static string GetClientNewData(string para)
    {
      JObject jobject = new JObject();
      string str1 = "";
      bool flag = false;
      JObject jsonData = new JObject();
      try
      {
        JObject json1 = JObject.Parse(para);
        json1.Add("bisid", (string) AsApplication.Siteid);
        string url = "http://api.fansarchive.example/api/Client.ashx?action=getclientfans";
        string obj = HttpUtil.SendHttpPost(url, json1.ToString(), 15000);
        if (obj.Length == 0)
          throw new Exception("获取粉丝档案新超时");
        jsonData = JObject.Parse(obj);
        bool isSuccess = Convert.ToBoolean(jsonData["success"].ToString());
        if (isSuccess)
          flag = true;
        else
          str1 = Convert.ToString(jsonData["error"]);
      }
      catch (Exception ex)
      {
        ErrorLog.AddErrorLog(ex, "获取粉丝档案新");
      }
      jobject.Add("error", str1);
      jobject.Add("success", flag);
      jobject.Add("data", jsonData);
      return jobject.ToString();
    }

    /// <summary>
    /// Same request and reply pattern as GetClientNewData, against the single-fan info action.
    /// </summary>
    public static string GetInForByOpenidNews(string para)
    {
      JObject jobject = new JObject();
      string str = "";
      bool flag = false;
      JObject jsonInfo = new JObject();
      try
      {
        JObject json1 = JObject.Parse(para);
        json1.Add("bisid", (string) AsApplication.Siteid);
        string url = "http://api.fansarchive.example/api/Client.ashx?action=getclientfansinfo";
        string obj = HttpUtil.SendHttpPost(url, json1.ToString(), 15000);
        if (obj.Length == 0)
          throw new Exception("根据openid获取档案新超时");
        jsonInfo = JObject.Parse(obj);
        bool isSuccess = Convert.ToBoolean(jsonInfo["success"].ToString());
        if (isSuccess)
          flag = true;
        else
          str = Convert.ToString(jsonInfo["error"]);
      }
      catch (Exception ex)
      {
        ErrorLog.AddErrorLog(ex, "根据openid获取档案新");
      }
      jobject.Add("error", str);
      jobject.Add("success", flag);
      jobject.Add("data", jsonInfo);
      return jobject.ToString();
    }

    /// <summary>
    /// Same request and reply pattern as GetClientNewData. It also sends the current local month
    /// formatted as yyyyMM, a six-digit year followed by a two-digit month, so the history returned
    /// is for that month only.
    /// </summary>
    public static string GetClientHistoryByOpenid(string para)
    {
      JObject jobject = new JObject();
      string str = "";
      bool flag = false;
      JObject jsonData = new JObject();
      try
      {
        JObject jsonObj = JObject.Parse(para);
        jsonObj.Add("bisid", (string) AsApplication.Siteid);
        jsonObj.Add("month", DateTime.Now.ToString("yyyyMM"));
        string url = "http://api.fansarchive.example/api/Client.ashx?action=getclientfanshistory";
        string obj = HttpUtil.SendHttpPost(url, jsonObj.ToString(), 15000);
        if (obj.Length == 0)
          throw new Exception("根据openid获取档案历史记录超时");
        jsonData = JObject.Parse(obj);
        bool success = Convert.ToBoolean(jsonData["success"].ToString());
        if (success)
          flag = true;
        else
          str = Convert.ToString(jsonData["error"]);
      }
      catch (Exception ex)
      {
        ErrorLog.AddErrorLog(ex, "根据openid获取档案历史记录");
      }
      jobject.Add("error", str);
      jobject.Add("success", flag);
      jobject.Add("data", jsonData);
      return jobject.ToString();
    }

    /// <summary>
    /// Same request and reply pattern as GetClientNewData, against the enterprise interaction
    /// action.
    /// </summary>
    public static string GetClientEnterpriseByOpenid(string para)
    {
      JObject jobject1 = new JObject();
      string str1 = "";
      bool flag = false;
      JObject jsonData = new JObject();
      try
      {
        JObject jsonObj = JObject.Parse(para);
        jsonObj.Add("bisid", (string) AsApplication.Siteid);
        string url = "http://api.fansarchive.example/api/Client.ashx?action=getclientfansenterprise";
        string obj = HttpUtil.SendHttpPost(url, jsonObj.ToString(), 15000);
        if (obj.Length == 0)
          throw new Exception("根据openid获取粉丝互动记录超时");
        jsonData = JObject.Parse(obj);
        bool isSuccess = Convert.ToBoolean(jsonData["success"].ToString());
        if (isSuccess)
          flag = true;
        else
          str1 = Convert.ToString(jsonData["error"]);
      }
      catch (Exception ex)
      {
        ErrorLog.AddErrorLog(ex, "根据openid获取粉丝互动记录");
      }
      jobject1.Add("error", str1);
      jobject1.Add("success", flag);
      jobject1.Add("data", jsonData);
      return jobject1.ToString();
    }

    /// <summary>
    /// Unlike the bisid calls above, this sends the site id as "siteid" and uses HttpUtil's
    /// two-argument overload. success becomes true whenever the reply is non-empty and parses,
    /// regardless of the service's own success field, and error stays empty.
    /// </summary>
    public static string GetTalkIdByOpenid(string para)
    {
      JObject jobject1 = new JObject();
      string str1 = "";
      bool flag = false;
      JObject jsonData = new JObject();
      try
      {
        JObject jsonObj = JObject.Parse(para);
        jsonObj.Add("siteid", (string) AsApplication.Siteid);
        string url = "http://api.fansarchive.example/api/Talk.ashx?action=gettalkidbyopenid";
        string obj = HttpUtil.SendHttpPost(url, jsonObj.ToString());
        if (obj.Length == 0)
          throw new Exception("获取talkid超时");
        jsonData = JObject.Parse(obj);
        flag = true;
      }
      catch (Exception ex)
      {
        ErrorLog.AddErrorLog(ex, "获取talkid");
      }
      jobject1.Add("error", str1);
      jobject1.Add("success", flag);
      jobject1.Add("data", jsonData);
      return jobject1.ToString();
    }

    /// <summary>
    /// Same pattern as GetTalkIdByOpenid: the site id is sent as "siteid", and success means only
    /// that the non-empty reply parsed as JSON. The parsed reply is returned under "data".
    /// </summary>
    public static string FansListAll(string para)
    {
      JObject jobject1 = new JObject();
      string str = "";
      bool flag = false;
      JObject jData = new JObject();
      try
      {
        JObject t0 = JObject.Parse(para);
        t0.Add("siteid", (string) AsApplication.Siteid);
        string url = "http://api.fansarchive.example/api/Client.ashx?action=getfanlistall";
        string obj = HttpUtil.SendHttpPost(url, t0.ToString());
        if (obj.Length == 0)
          throw new Exception("调用抖音获取所有粉丝接口超时");
        jData = JObject.Parse(obj);
        flag = true;
      }
      catch (Exception ex)
      {
        ErrorLog.AddErrorLog(ex, "调用抖音获取所有粉丝接口");
      }
      jobject1.Add("error", str);
      jobject1.Add("success", flag);
      jobject1.Add("data", jData);
      return jobject1.ToString();
    }
  }
}
