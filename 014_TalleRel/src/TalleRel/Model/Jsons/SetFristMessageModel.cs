/*
 * Carries a single string, exposed as lowercase firstmsg over the field firstMsg, with no checks.
 */
using System.Runtime.Serialization.Json;

namespace TalleRel.Model.Jsons
{
    public class SetFristMessageModel
    {
        private string firstMsg;

        public string firstmsg
        {
            get { return firstMsg; }
            set { firstMsg = value; }
        }
}
}
