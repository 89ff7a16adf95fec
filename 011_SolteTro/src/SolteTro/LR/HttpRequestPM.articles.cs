// HttpRequestPM's flag that the article pickers (KSArticleFrm, XHSArticleFrm) set on the requests they queue; nothing reads it.
namespace SolteTro.LR
{
    internal partial struct HttpRequestPM
    {
        public bool isneeddealresponsetime;
    }
}
