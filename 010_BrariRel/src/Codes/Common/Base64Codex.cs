namespace BrariRel.Codes.Common
{
    /// <summary>
    /// 用 009_MivoLia 的 Base64Codex
    /// </summary>
    public class Base64Codex : MivoLia.Codes.Common.Base64Codex { }
}
