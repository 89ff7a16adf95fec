/*
 * Carries one chat message as eight string properties, each backed by a private field with no
 * conversion or checks, so ids, times and type values stay in whatever text form the caller
 * supplies.
 */
namespace TalleRel.Model {
    public class MsgModel {
        /// <summary>
        /// Several properties differ from their fields in name or case, such as msgid over msgId
        /// and SenderId over sid, and any mapping by property name sees the property names.
        /// </summary>
        private string msgId;

        public string msgid {
            get {
                return msgId;
            }
            set {
                msgId = value;
            }
        }

        private string sid;

        public string SenderId {
            get {
                return sid;
            }
            set {
                sid = value;
            }
        }

        private string cid;

        public string ChatId {
            get {
                return cid;
            }
            set {
                cid = value;
            }
        }

        /// <summary>
        /// Tick and createtime are both kept as strings, so ordering or comparing messages by time
        /// requires the caller to parse them first.
        /// </summary>
        private string tick;

        public string Tick {
            get {
                return tick;
            }
            set {
                tick = value;
            }
        }

        private string createTime;

        public string createtime {
            get {
                return createTime;
            }
            set {
                createTime = value;
            }
        }

        private string sourceText;

        public string source {
            get {
                return sourceText;
            }
            set {
                sourceText = value;
            }
        }

        /// <summary>
        /// MessageType is free text, and nothing here limits it to a known set of values.
        /// </summary>
        private string msgtype;

        public string MessageType {
            get {
                return msgtype;
            }
            set {
                msgtype = value;
            }
        }

        private string contentText;

        public string content {
            get {
                return contentText;
            }
            set {
                contentText = value;
            }
        }
    }
}
