/*
 * Stores one replacement entry as an int position and two strings, with no logic beyond getting
 * and setting each field. A new instance starts at -1 with two empty strings, which a caller can
 * read as not yet filled in. Nothing here checks that the position fits any text or that the tags
 * are non-empty.
 */
namespace SolteTro.LR {
    
    
    /// <summary>
    /// Saves the information for the replacement
    /// </summary>
    public class ReplacementInfo {
        
        /// <summary>
        /// Backing field for StartIndex; it can hold any int, including negatives.
        /// </summary>
        private int startIndex;
        
        private string originalTag;
        
        private string newTag;
        
        /// <summary>
        /// Accepts any value; callers must ensure it lies within the text it refers to before using
        /// it as an index.
        /// </summary>
        public int StartIndex {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.startIndex;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.startIndex = value;
            }
        }
        
        public string OriginalTag {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.originalTag;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.originalTag = value;
            }
        }
        
        public string NewTag {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.newTag;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.newTag = value;
            }
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ReplacementInfo() {
            // -1 can never be a zero-based position, so StartIndex < 0 shows that no position has
            // been recorded.
            this.StartIndex = -1;
            // Empty rather than null lets callers compare or measure the tags without a null
            // check.
            this.OriginalTag = string.Empty;
            this.NewTag = string.Empty;
        }
    }
}
