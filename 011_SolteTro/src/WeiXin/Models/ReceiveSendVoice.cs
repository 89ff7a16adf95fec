/*
 * Declares an empty subclass whose members all come from ReceiveSendMediaMessageBase.
 */
namespace WeiXin.Models
{
    public class ReceiveSendVoice : ReceiveSendMediaMessageBase
    {
    }
}
