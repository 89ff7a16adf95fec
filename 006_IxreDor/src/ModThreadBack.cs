/*
 * Plain holder for an ID, a task name and two parameter strings, each exposed through a read-write
 * property over its own private field.
 */
using System.Web;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace IxreDor
{
    public partial class ModThreadBack
    {
        private string m_ID, m_TaskName, m_Para, m_Para1;
        public string ID { get { return m_ID; } set { m_ID = value; } }
        public string TaskName { get { return m_TaskName; } set { m_TaskName = value; } }
        public string Para { get { return m_Para; } set { m_Para = value; } }
        public string Para1 { get { return m_Para1; } set { m_Para1 = value; } }
    }
}
