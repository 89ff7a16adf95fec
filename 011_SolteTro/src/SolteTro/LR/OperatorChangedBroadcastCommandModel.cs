/*
 * Carries an operator's name, purview, server kind, upload size and friends list, with four extra
 * properties that expose the first four of these under second names.
 */
namespace SolteTro.LR
{
    public class OperatorChangedBroadcastCommandModel
    {
        public string OperatorName { get; set; }

        public long Purview { get; set; }

        public string ServerKind { get; set; }

        public int UploadSize { get; set; }

        public string Friends { get; set; }

        // The broadcast handler (DealBroadcastCommand.6) reads the same values under these names.
        public string OperatorId { get => OperatorName; set => OperatorName = value; }
        /// <summary>
        /// These aliases store nothing of their own: setting QuanXian to 5 makes Purview read 5,
        /// and the reverse holds too.
        /// </summary>
        public long QuanXian { get => Purview; set => Purview = value; }
        public string ServerKinds { get => ServerKind; set => ServerKind = value; }
        public int UploadFileMaxSize { get => UploadSize; set => UploadSize = value; }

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
