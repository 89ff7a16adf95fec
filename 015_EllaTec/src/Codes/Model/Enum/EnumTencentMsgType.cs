/*
 * Integer codes for message kinds; 4 has no named member.
 */
namespace EllaTec.Codes.Model.Enum
{
    public enum EnumTencentMsgType
        {
        Text = 1,
        Image = 2,
        ImageText = 3,
        NotOnLineText = 5
    }
}
