/*
 * Holds one customer record as a mutable property bag with no logic beyond defaults. The
 * constructor sets every string to an empty string, the counters and ticks to zero, lastcalltime
 * to DateTime.MinValue and crtime to the construction moment, so a fresh instance has no null
 * strings. LastTime shares its storage with ticks, so the two always report the same value.
 */
using System;
using Newtonsoft.Json;

namespace ObdaRa.Code
{
    public class tbcustomerModel
    {
        public tbcustomerModel()
        {
            id = "";
            externaluserid = "";
            appid = "";
            nickname = "";
            avatar = "";
            gender = 0L;
            remarkname = "";
            // DateTime.MinValue is the earliest representable DateTime, which lets a never-set
            // lastcalltime be told apart from any real time.
            lastcalltime = DateTime.MinValue;
            visitcount = 0L;
            sendmsgcount = 0L;
            landingpageurl = "";
            sourcekfid = "";
            sourcekfurlid = "";
            ticks = 0L;
            // DateTime.Now is local time, not UTC, and is read once per instance, so two objects
            // built in turn can get different crtime values.
            crtime = DateTime.Now;
            param1 = "";
            param2 = "";
            param3 = "";
            param4 = "";
            param5 = "";
            param6 = "";
            param7 = "";
            param8 = "";
            param9 = "";
            param10 = "";
            param11 = "";
            param12 = "";
            param13 = "";
            param14 = "";
            param15 = "";
            wxcode = "";
            phonenumber = "";
            guishu = "";
            visitortype = "";
            remark = "";
            tags = "";
            qq = "";
            email = "";
            address = "";
        }

        public string id { get; set; }

        public string externaluserid { get; set; }

        public string appid { get; set; }

        public string nickname { get; set; }

        public string avatar { get; set; }

        /// <summary>
        /// gender is a plain long defaulting to 0; nothing here limits its range.
        /// </summary>
        public long gender { get; set; }

        public string remarkname { get; set; }

        public DateTime lastcalltime { get; set; }

        public long visitcount { get; set; }

        public long sendmsgcount { get; set; }

        public string landingpageurl { get; set; }

        public string sourcekfid { get; set; }

        public string sourcekfurlid { get; set; }

        public long ticks { get; set; }

        /// <summary>
        /// LastTime has no field of its own: setting LastTime to 5 makes ticks 5. Newtonsoft.Json
        /// writes public properties by default, so serialized output would carry that number under
        /// both names.
        /// </summary>
        public long LastTime { get => ticks; set => ticks = value; }

        public DateTime crtime { get; set; }

        /// <summary>
        /// The fifteen paramN slots are free-form strings with no validation.
        /// </summary>
        public string param1 { get; set; }

        public string param2 { get; set; }

        public string param3 { get; set; }

        public string param4 { get; set; }

        public string param5 { get; set; }

        public string param6 { get; set; }

        public string param7 { get; set; }

        public string param8 { get; set; }

        public string param9 { get; set; }

        public string param10 { get; set; }

        public string param11 { get; set; }

        public string param12 { get; set; }

        public string param13 { get; set; }

        public string param14 { get; set; }

        public string param15 { get; set; }

        public string wxcode { get; set; }

        public string phonenumber { get; set; }

        public string guishu { get; set; }

        public string visitortype { get; set; }

        public string remark { get; set; }

        public string tags { get; set; }

        public string qq { get; set; }

        public string email { get; set; }

        public string address { get; set; }
    }
}
