/*
 * Five parsers turn an incoming message object into named JSON fields and pass those fields to the
 * matching Handle method of this partial class. Each one follows the same path: reject empty
 * input, parse obj.ToString() into a JObject, read fields by key, require two key fields to be
 * non-empty, then return the handler's result. Any exception along the way is written to the
 * shared log and becomes false, so callers only ever see a bool. No state is kept between calls.
 */
using System;

using Newtonsoft.Json.Linq;

namespace SolteTro.LR
{
    /// <summary>
    /// 广告信息发送
    /// </summary>
    public partial class TXAdvertTGManager
    {
        #region 通过字符串进行JOSON解析 2012-4-7

        /// <summary>
        /// 通过字符串进行JOSON解析 2012-4-7
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        internal static bool ParseBasicAdvert(object obj)
        {
            // flag stays false unless the handler runs, so a message missing TGDate or ID returns
            // false without writing to the log.
            bool flag = false;
            try
            {
                if (TXTransProgramHelper.IsNullOrEmpty(obj))
                {
                    return false;
                }

                // The cast throws when the parsed value is not a JSON object, for example a
                // top-level array; the catch below logs this and returns false.
                JObject MessageJson = (JObject)JsonConvertHelper.DeserializeObject(obj.ToString());
                // An object with no properties, such as "{}", is rejected here before any key is
                // read.
                if (MessageJson == null || MessageJson.Count == 0)
                {
                    return false;
                }

                // A missing key makes the indexer return null, and the string cast keeps it null;
                // a nested object or array under a key makes the cast throw, which is then logged.
                string TGDate = (string)(MessageJson["TGDate"]);
                string ID = (string)(MessageJson["ID"]);
                string Ver = (string)(MessageJson["Ver"]);
                string Ch = (string)(MessageJson["Ch"]);
                string DeleteCh = (string)(MessageJson["DeleteCh"]);
                string InitDate = (string)(MessageJson["InitDate"]);
                string Time = (string)(MessageJson["Time"]);

                // Only TGDate and ID are required; Ver, Ch, DeleteCh, InitDate and Time may reach
                // the handler as null.
                if (!string.IsNullOrEmpty(TGDate) && !string.IsNullOrEmpty(ID))
                {
                    flag = HandleBasicAdvert(TGDate, ID, Ver, Ch, DeleteCh, InitDate, Time);
                }
            }
            catch (Exception ex)
            {
                // Every parser uses the same log tag, so only the exception text shows which
                // parser failed.
                LogWriter.Instance.Write("AdvertTGMessageHandle" + "," + ex.ToString());
            }
            return flag;
        }

        /// <summary>
        /// 通过字符串进行JOSON解析 2012-4-7
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        internal static bool ParseAdvertDetails(object obj)
        {           
            bool flag = false;
            try
            {
                if (TXTransProgramHelper.IsNullOrEmpty(obj))
                {
                    return false;
                }

                JObject MessageJson = (JObject)JsonConvertHelper.DeserializeObject(obj.ToString());
                if (MessageJson == null || MessageJson.Count == 0)
                {
                    return false;
                }

                        string TGDate = (string)(MessageJson["TGDate"]);
                        string ID = (string)(MessageJson["ID"]);
                        // Unlike ParseBasicAdvert, an absent Ver or Ch key becomes an empty string
                        // here, while a key that is present with a JSON null value still casts to
                        // null.
                        string Ver = MessageJson["Ver"] == null ? string.Empty : (string)(MessageJson["Ver"]);
                        string Ch = MessageJson["Ch"] == null ? string.Empty : (string)(MessageJson["Ch"]);
                        string DeleteCh = (string)(MessageJson["DeleteCh"]);
                        string InitDate = (string)(MessageJson["InitDate"]);
                        string Time = (string)(MessageJson["Time"]);
                        string AdID = (string)(MessageJson["AdID"]);
                        string CpCode = (string)(MessageJson["CpCode"]);
                        string SubTitle = (string)(MessageJson["SubTitle"]);
                        string PrgID = (string)(MessageJson["PrgID"]);
                        string Remark = (string)(MessageJson["Remark"]);

                        // The required pair is the same as in the basic parser; the other ten
                        // fields pass through unchecked and may be null.
                        if (!string.IsNullOrEmpty(TGDate) && !string.IsNullOrEmpty(ID))
                        {
                            flag = HandleAdvertDetails(TGDate, ID, Ver, Ch, DeleteCh, InitDate, Time, AdID, CpCode, SubTitle, PrgID, Remark);
                        }
            }
            catch (Exception ex)
            {
                LogWriter.Instance.Write("AdvertTGMessageHandle" + "," + ex.ToString());
            }
             return flag;          
        }

        /// <summary>
        /// 通过字符串进行JOSON解析 2012-4-7
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        internal static bool ParseAdvertTargets(object obj)
        {
            bool flag = false;
            try
            {
                if (TXTransProgramHelper.IsNullOrEmpty(obj))
                {
                    return false;
                }

                JObject MessageJson = (JObject)JsonConvertHelper.DeserializeObject(obj.ToString());
                if (MessageJson == null || MessageJson.Count == 0)
                {
                    return false;
                }

                // Only these four fields are read; any other keys in the message are ignored.
                string TGDate = (string)(MessageJson["TGDate"]);
                string ID = (string)(MessageJson["ID"]);
                string Ver = (string)(MessageJson["Ver"]);
                string Ch = (string)(MessageJson["Ch"]);

                if (!string.IsNullOrEmpty(TGDate) && !string.IsNullOrEmpty(ID))
                {
                    // The handler's bool is returned as is; if the handler throws, the catch below
                    // turns that into false.
                    flag = HandleAdvertTargets(TGDate, ID, Ver, Ch);
                }
            }
            catch (Exception ex)
            {
                LogWriter.Instance.Write("AdvertTGMessageHandle" + "," + ex.ToString());
            }
            return flag;
        }

        #endregion

        #region 通过字符串进行JOSON解析 2012-4-7 reqTimes

        /// <summary>
        /// 通过字符串进行JOSON解析 2012-4-7 reqTimes
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        internal static bool ParseAdvertSchedule(object obj)
        {
            bool flag = false;
            try
            {
                if (TXTransProgramHelper.IsNullOrEmpty(obj))
                {
                    return false;
                }

                JObject MessageJson = (JObject)JsonConvertHelper.DeserializeObject(obj.ToString());
                if (MessageJson == null || MessageJson.Count == 0)
                {
                    return false;
                }

                // This message is keyed on ReqTimes and Day instead of TGDate and ID; all values
                // stay strings and are not parsed into numbers or dates here.
                string ReqTimes = (string)(MessageJson["ReqTimes"]);
                string Day = (string)(MessageJson["Day"]);
                string ID = (string)(MessageJson["ID"]);
                string ChannelCode = (string)(MessageJson["ChannelCode"]);
                string ProgramID = (string)(MessageJson["ProgramID"]);
                string TimeSeg = (string)(MessageJson["TimeSeg"]);

                // With ReqTimes present but Day absent, as in {"ReqTimes":"3"}, the handler is
                // skipped and false is returned.
                if (!string.IsNullOrEmpty(ReqTimes) && !string.IsNullOrEmpty(Day))
                {
                    flag = HandleAdvertSchedule(ReqTimes, Day, ID, ChannelCode, ProgramID, TimeSeg);
                }
            }
            catch (Exception ex)
            {
                LogWriter.Instance.Write("AdvertTGMessageHandle" + "," + ex.ToString());
            }
            return flag;          
        }

        #endregion

        #region  通过字符串进行JOSON解析 2012-4-7 BackBroadCast

        /// <summary>
        /// 通过字符串进行JOSON解析 2012-4-7 BackBroadCast
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        internal static bool ParseAdvertMedia(object obj)
        {
            bool flag = false;
            try
            {
                if (TXTransProgramHelper.IsNullOrEmpty(obj))
                {
                    return false;
                }


                JObject MessageJson = (JObject)JsonConvertHelper.DeserializeObject(obj.ToString());
                if (MessageJson == null || MessageJson.Count == 0)
                {
                    return false;
                }

                string TGDate = (string)(MessageJson["TGDate"]);
                string ChannelCode = (string)(MessageJson["ChannelCode"]);
                // The key here is ADID, while ParseAdvertDetails reads AdID; the JObject indexer
                // matches names exactly, so a message carrying AdID leaves ADID null.
                string ADID = (string)(MessageJson["ADID"]);
                string Time = (string)(MessageJson["Time"]);
                string ProgramID = (string)(MessageJson["ProgramID"]);

                // TGDate and ChannelCode are the required pair for this message; ADID, Time and
                // ProgramID may be null when passed on.
                if (!string.IsNullOrEmpty(TGDate) && !string.IsNullOrEmpty(ChannelCode))
                {
                    flag = HandleAdvertMedia(TGDate, ChannelCode, ADID, Time, ProgramID);
                }
            }
            catch (Exception ex)
            {
                // A failure while parsing or inside HandleAdvertMedia is logged here and the
                // method returns the default false.
                LogWriter.Instance.Write("AdvertTGMessageHandle" + "," + ex.ToString());
            }
            return flag;           
        }

        #endregion
    }
}
