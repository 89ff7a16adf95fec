/*
 * Holds launch-time state shared through PublicData.Instance.InitData: a JSON array, a
 * ProcessingTasksThread and an app id string, each exposed through a plain get/set property with
 * no validation.
 */
using TalleRel.BusinessLogic;
using Newtonsoft.Json.Linq;

namespace TalleRel.Model {
    public class FastAppInitData {
        private JArray username;

        /// <summary>
        /// cususername is backed by the field username and sendappid by fastappid, so a search by
        /// either name must cover both.
        /// </summary>
        public JArray cususername {
            get {
                return username;
            }
            set {
                username = value;
            }
        }

        private ProcessingTasksThread two;

        public ProcessingTasksThread ProcessingTasks {
            get {
                return two;
            }
            set {
                two = value;
            }
        }

        private string fastappid;

        public string sendappid {
            get {
                return fastappid;
            }
            set {
                fastappid = value;
            }
        }
    }
}
