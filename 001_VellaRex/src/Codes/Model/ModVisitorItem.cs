namespace VellaRex.Codes.Model
{
    /// <summary>
    /// 访客档案（页面提交的修改内容）
    /// </summary>
    public class ModVisitorItem
    {
        public string userid { get; set; }
        public string xiaohsid { get; set; }
        public string rename { get; set; }
        public string phone { get; set; }
        public string wechat { get; set; }
        public string oname { get; set; }
        public string Remark { get; set; }
        public string QQ { get; set; }
        public string Email { get; set; }
        public string Tags { get; set; }
        public string Age { get; set; }
        public string Sex { get; set; }
        public string Adress { get; set; }
        public string visitype { get; set; }
    }
}
