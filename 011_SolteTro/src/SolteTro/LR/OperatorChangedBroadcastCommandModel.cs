namespace SolteTro.LR
{
    public class OperatorChangedBroadcastCommandModel
    {
        public string OperatorName { get; set; }

        public long Purview { get; set; }

        public string ServerKind { get; set; }

        public int UploadSize { get; set; }

        public string Friends { get; set; }

        /// <summary>
        /// Every string starts empty and both numbers at zero, so a broadcast that sets only some
        /// fields still carries no nulls.
        /// </summary>
        public OperatorChangedBroadcastCommandModel()
        {
            OperatorName = string.Empty;
            ServerKind = string.Empty;
            UploadSize = 0;
            Purview = 0;
            Friends = string.Empty;
        }
    }
}
