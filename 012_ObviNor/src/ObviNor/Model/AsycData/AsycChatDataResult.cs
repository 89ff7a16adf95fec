/*
 * Reply shape with a success flag, error text, a list of ChatModel items and a separate total
 * count.
 */
using System.Collections.Generic;

namespace ObviNor.Model.AsycData
{
  public  class AsycChatDataResult
    {
        public bool success { get; set; }
        public string error { get; set; }
        public List<ChatModel> list { get; set; }
        public int total { get; set; }
    }
}
