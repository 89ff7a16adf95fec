// JAP, the decoder of the chat texts the history stores in its "JAP" form (called by the history reports and the
// records window). The form is in no file and no served package knows it, so texts pass through unchanged.
namespace SolteTro.LR
{
    public static class JAP
    {
        public static string JAPDecode(string text) => text;
    }
}
