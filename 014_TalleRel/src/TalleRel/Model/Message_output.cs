/*
 * Pairs a message text with a type string, both plain settable properties.
 */
using System;

namespace TalleRel.Model
{
    public class Message_output
    {
    public string Message { get; set; }

    public string Type { get; set; }
    }
}
