/*
 * Defines a left-or-right alignment choice and four numbered table formats, with Default as zero.
 */
namespace EllaTec.Codes.Common
{
    public enum ConsoleTablesAlignment
    {
        Left,
        Right
    }

    public enum ConsoleTablesFormat
    {
        Default = 0,
        MarkDown = 1,
        Alternative = 2,
        Minimal = 3
    }
}
