/*
 * Carries one message text paired with a string naming its type.
 */
using System;

namespace IxreDor.Model
{
    public class Message_output
    {

       public string Message { get; set; }

       public string Type { get; set; }
    }
}
