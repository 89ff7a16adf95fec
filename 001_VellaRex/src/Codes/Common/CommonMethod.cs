/*
 * Formats chat-history entries as display lines. GetMsg starts with the creation time, adds a
 * bracketed sender label chosen from the message-source code, then appends the body from Msg. Msg
 * maps a message-type code either to the raw content or to a fixed Chinese placeholder, such as an
 * image or card notice. Codes are compared as exact strings. An unknown source yields only the
 * time, an unknown type yields an empty body, and errors are logged while the text built so far is
 * returned.
 */
using System;
using System.Web;

namespace VellaRex.Codes.Common
{
    public static class CommonMethod
    {
        #region 返回聊天记录消息
        /// <summary>
        /// 返回聊天记录消息
        /// </summary>
        /// <returns>The message.</returns>
        /// <param name="msgsource">Msgsource. 消息来源</param>
        /// <param name="content">Content. 具体的消息体</param>
        /// <param name="createtime">Createtime. 客服先生成的时间错 年月日时分秒</param>
        /// <param name="msgtype">Msgtype. 消息类型</param>
        public static string GetMsg(string msgsource, string msgtype, string createtime, string content,string oname)
        {
            // String concatenation treats a null createtime or oname as empty, so nulls shorten
            // the line instead of throwing.
            string buildMsg = string.Empty;//通过消息来源 加上具体的消息来构建具体的格式
            try {
                buildMsg = buildMsg + createtime;//获取消息的时间
                // For example, GetMsg("1", "2", "T", "x", null) yields "T【访客】：图片消息": the time, the
                // visitor label, then the image placeholder from Msg.
                if (msgsource == "0")
                {
                    buildMsg = buildMsg + "【机器人】：" + Msg(msgtype, content);
                }
                else if (msgsource == "1")
                {
                    buildMsg = buildMsg + "【访客】：" + Msg(msgtype, content);
                }
                else if (msgsource == "2")
                {
                    buildMsg = buildMsg + "【系统】：" + Msg(msgtype, content);
                }
                else if (msgsource == "3")
                {
                    // Source "3" shows only oname in brackets with no role prefix, unlike source
                    // "4", which adds the agent label.
                    buildMsg = buildMsg + "【(" + oname + ")】：" + Msg(msgtype, content);
                }
                else if (msgsource == "4")
                {
                    buildMsg = buildMsg + "【客服(" + oname + ")】：" + Msg(msgtype, content);
                }
                else if (msgsource == "31" || msgsource == "33" || msgsource == "38")
                {
                    buildMsg = buildMsg + "【客服(" + oname + ")】：卡片消息";
                }
            }
            catch (Exception ex) {
                ErrorLog.AddErrorLog(ex, "Common.GetMsg");
            }
            return buildMsg;
        }

        /// <summary>
        /// 根据消息类型拼接字符串
        /// </summary>
        /// <returns>The message.</returns>
        private static string Msg(object msgtype, object content)//根据消息的类型拼接具体的消息
        {
            // Stays empty when the type code matches no branch, for example "4" or null, because
            // string.Equals returns false for each comparison.
            string data = string.Empty;//返回给调用方的数据
            try {
                // The casts throw InvalidCastException if a non-string object is passed; the catch
                // logs it and returns whatever data holds, normally empty.
                if (string.Equals((string)msgtype, "1"))
                {
                    // Types 1, 3, 7 and 8 pass content through unchanged, while the other listed
                    // types replace it with a fixed label.
                    data = (string)content;
                } else if (string.Equals((string)msgtype, "2"))
                {
                    data = "图片消息";
                } else if (string.Equals((string)msgtype, "3"))
                {
                    data = (string)content;
                } else if (string.Equals((string)msgtype, "31") || string.Equals((string)msgtype, "33") || string.Equals((string)msgtype, "38"))
                {
                    data = "卡片消息";
                } else if (string.Equals((string)msgtype, "5"))
                {
                    data = "视频消息";
                } else if (string.Equals((string)msgtype, "6"))
                {
                    data = "留资卡片消息";
                } else if (string.Equals((string)msgtype, "7"))
                {
                    data = (string)content;
                } else if (string.Equals((string)msgtype, "8"))
                {
                    data = (string)content;
                } else if (string.Equals((string)msgtype, "3000"))
                {
                    data = "小程序引导卡";
                } else if (string.Equals((string)msgtype, "3007"))
                {
                    data = "问题引导卡";
                } else if (string.Equals ((string)msgtype, "36")) {
                    // Type 36 keeps the content but prefixes it with a system-message label.
                    data = "系统消息："+ (string)content;
                }
            }
            catch (Exception ex) {
                ErrorLog.AddErrorLog (ex, "Common.msg");
            }
            return data;
        }
        #endregion
    }

}
