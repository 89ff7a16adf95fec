// The client-language helper the note-kind manager NoteFenlei reads its texts and font through, which no file holds
// (written from its caller). Its texts stand in no resource of the repository: LangString gives a marker made from the
// key. GetFont keeps the font it is given (the client's font is the default one, FontHelper).
using System.Drawing;

namespace SolteTro.LR
{
    public static class ClientLanguage
    {
        public static Font GetFont(Font font) => font;
        public static string LangString(string key) => "[str:" + key + "]";
    }
}
