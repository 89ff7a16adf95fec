// STAND-IN for the translation service the chat editor's translate button would use (Translator), which no file holds:
// the service is outside. Only what MainFrm names is here: the event that hands back a translated text; nothing
// raises it here.
namespace SolteTro.LR.Dialog
{
    public class Translator
    {
        public delegate void OnTranslateSuccessHandler(object sender, string text);

        public event OnTranslateSuccessHandler OnTranslateSuccess;
    }
}
