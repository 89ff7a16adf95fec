/*
 * Holds one media record as four string fields and builds a new JSON object from them on each
 * call, using lowercase snake_case keys; null properties still appear as keys.
 */
using Net.HtmlUI;
using System.Web;
using NPOI;
using NPOI.SS.UserModel;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

public class PoolSucaiItem
{
    public string Media_ID { get; set; }
    public string Status { get; set; }
    public string Url_List { get; set; }
    public string Dy_Id { get; set; }

    public Newtonsoft.Json.Linq.JObject GetJson()
    {
        Newtonsoft.Json.Linq.JObject json = new Newtonsoft.Json.Linq.JObject();
        json.Add("media_id", Media_ID);
        json.Add("status", Status);
        json.Add("url_list", Url_List);
        json.Add("dy_id", Dy_Id);
        return json;
    }
}
