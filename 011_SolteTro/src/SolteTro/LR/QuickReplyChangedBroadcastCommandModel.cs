namespace SolteTro.LR
{
    public class QuickReplyChangedBroadcastCommandModel
    {
        /// <summary>
        /// Text fields start as empty strings so readers need no null check unless a setter assigns
        /// null.
        /// </summary>
        public QuickReplyChangedBroadcastCommandModel()
        {
            Lng = string.Empty;
            QuickReplyDataType = string.Empty;
            DataOperatorName = string.Empty;
            OperatorName = string.Empty;
        }

        public string Lng { get; set; }

        public string QuickReplyDataType { get; set; }

        public string DataOperatorName { get; set; }

        public string OperatorName { get; set; }

        // The broadcast handler (DealBroadcastCommand.6) reads the same values under these names: the list's kind, its
        // owner and the operator who changed it.
        public string Type { get => QuickReplyDataType; set => QuickReplyDataType = value; }
        public string OperatorId { get => DataOperatorName; set => DataOperatorName = value; }
        public string ModifyOperatorId { get => OperatorName; set => OperatorName = value; }
    }
}
