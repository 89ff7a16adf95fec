/*
 * Declares a class with no members except an empty parameterless constructor.
 */
namespace ObviNo.Codes.Dal
{
    public class DaoChatMsg
    {
        public DaoChatMsg()
        {
        }
    }
}
