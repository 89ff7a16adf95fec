namespace BrariRel.Codes.Common
{
    /// <summary>
    /// user32 调用与 COPYDATASTRUCT：用 009_MivoLia 的 ImportFromDLL
    /// </summary>
    public class ImportFromDLL : MivoLia.Codes.Common.ImportFromDLL { }
}
