/*
 * Two enums share three member names but assign them different numeric codes.
 */
namespace ZalneZo
{
    public enum PubOperationType
    {
        TIANJIE = 11000,
        XIUGAI = 12000,
        SHANCHU = 13000
    }
    public enum OperationType
    {
        TIANJIE = 1,
        XIUGAI = 2,
        SHANCHU = 3
    }
}
