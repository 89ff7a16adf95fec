/*
 * Records a user operation on the log server. AddPubOperationLog packs the site and user from
 * PeldaRio, the operation type and content codes, and two free-text notes into a JSON object, then
 * posts it to the log URL.
 */
namespace LRSystemConfig {
    using System;
    using Newtonsoft.Json.Linq;
    using Newtonsoft.Json;
    using System.Threading.Tasks;
    using System.Runtime.CompilerServices;
    
    
    public class PubOperationLog {
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static async Task AddPubOperationLog(PubOperationType type, PubOperationContent content, string mark, string mark2) {
            // Although marked async, the method has no await, so it runs to completion
            // synchronously on the caller's thread. Failures are only written to the debug log and
            // never reach the caller.
            try {
                JObject obj = new JObject();
                obj.Add("siteid", ((JToken)PeldaRio.SITEID));
                obj.Add("handle", ((JToken)"1001"));
                // Enum values are sent as their numeric codes in string form, so a content value
                // of 3 becomes "3".
                obj.Add("handlesubs", (JToken)(((int)content).ToString()));
                obj.Add("handlename", ((JToken)PeldaRio.USERID));
                obj.Add("handletype", ((JToken)((int)type).ToString()));
                obj.Add("handlecontent", ((JToken)mark));
                obj.Add("handleabbreviationcontent", ((JToken)mark2));
                string json = ((string)(obj.ToString(Formatting.None)));
                string result = ((string)(HttpUtil.SendHttpPost((PeldaRio.LogSystem_URL + "?action=Add"), json, false)));
                // An empty response is treated as a server error and is only logged.
                if ((result.Length == 0)) {
                    MyDeBug.debug("AddPubOperationLog:server error!");
                }
            }
            catch (Exception ex) {
                MyDeBug.debug(("AddPubOperationLog:EX-" + ex.ToString()));
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PubOperationLog() {
        }
    }
}
