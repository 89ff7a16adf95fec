/*
 * Carries the four values of an image upload request: userid, siteid, fileex and imgbase64. Each
 * is a string that can be set on its own, with no checks between them. Construction calls
 * Bootstrap.Bootstrapper.LboFbCvzWmwnq through InitializeDefaults and leaves all four null until
 * the caller assigns them.
 */
namespace ObviNor.Common
{
    using System.Runtime.CompilerServices;

    public class UploadImgRequestModel
    {
        private string useridValue;
        private string siteidValue;
        private string fileexValue;
        private string imgbase64Value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UploadImgRequestModel()
        {
            InitializeDefaults();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeDefaults()
        {
            Bootstrap.Bootstrapper.LboFbCvzWmwnq();
        }

        public string userid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this.useridValue;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this.useridValue = value;
        }

        public string siteid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this.siteidValue;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this.siteidValue = value;
        }

        /// <summary>
        /// Stored exactly as given. Nothing here adds or strips a leading dot or checks it against
        /// the image data.
        /// </summary>
        public string fileex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this.fileexValue;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this.fileexValue = value;
        }

        /// <summary>
        /// Kept as plain text. Nothing here checks that it is valid Base64, decodes it or limits
        /// its length, so a large image is held in memory as one string.
        /// </summary>
        public string imgbase64
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this.imgbase64Value;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this.imgbase64Value = value;
        }
    }
}
