/*
 * Holds the outcome of an image upload: a fileurl, a success flag and an error text, each set on
 * its own. Construction calls Bootstrap.Bootstrapper.LboFbCvzWmwnq through InitializeDefaults.
 */
namespace ObviNor.Common
{
    using System.Runtime.CompilerServices;

    public class UploadImgResult
    {
        private string fileurlValue;
        private bool successValue;
        private string errorValue;

        public string fileurl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this.fileurlValue;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this.fileurlValue = value;
        }

        /// <summary>
        /// Starts as false, so a result whose flag was never set reads as a failure. Nothing keeps
        /// it consistent with fileurl or error; success can be true while error is non-empty.
        /// </summary>
        public bool success
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this.successValue;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this.successValue = value;
        }

        /// <summary>
        /// Starts as null, like fileurl, so readers must handle a missing message as well as an
        /// empty one.
        /// </summary>
        public string error
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this.errorValue;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this.errorValue = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UploadImgResult()
        {
            InitializeDefaults();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeDefaults()
        {
            Bootstrap.Bootstrapper.LboFbCvzWmwnq();
        }
    }
}
