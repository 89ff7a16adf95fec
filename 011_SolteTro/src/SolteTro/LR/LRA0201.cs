/*
 * Holds notice data in two plain mutable classes: one with three text values, and one with an
 * identifier, a receiving operator, a send target and fifteen numbered text parameters. Neither
 * class checks or changes anything it stores, because every property reads and writes only its own
 * backing field. Each constructor seeds every value through the properties, using empty strings
 * for all but SendWhere. SendWhere's default comes from LookupValue, which reads a string table by
 * integer key, so building an item depends on that table being reachable.
 */
namespace SolteTro.LR
{
    /// <summary>
    /// Three independent text values with empty-string defaults; nothing links them, so a caller
    /// may fill any subset and leave the rest empty.
    /// </summary>
    public class NoticeDataModel
    {
        /// <summary>
        /// These backing fields are reached only through the matching properties, and the
        /// constructor also assigns through the properties, so any logic added to a setter would
        /// also run for the defaults.
        /// </summary>
        private string dataFirst;
        private string dataKeyword1;
        private string dataRemark;
        public string DataFirst
        {
            // The NoInlining attribute stops the JIT from inlining this accessor, so it remains a
            // separate call in stack traces and profilers even though it only returns the field.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
            {
                return this.dataFirst;
            }
            // The setter stores the value exactly as given, null included, so assigning null
            // replaces the constructor's empty default and later readers must then handle null
            // themselves.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
            {
                this.dataFirst = value;
            }
        }
        /// <summary>
        /// No content or format is enforced here, so whether this holds one word or a longer phrase
        /// is up to the caller.
        /// </summary>
        public string DataKeyword1
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
            {
                return this.dataKeyword1;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
            {
                this.dataKeyword1 = value;
            }
        }
        public string DataRemark
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
            {
                return this.dataRemark;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
            {
                this.dataRemark = value;
            }
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NoticeDataModel()
        {
            // Starting from string.Empty rather than null lets callers concatenate, compare or
            // measure length without null checks, as long as nothing assigns null later.
            this.DataFirst = string.Empty;
            this.DataKeyword1 = string.Empty;
            this.DataRemark = string.Empty;
        }
    }
    /// <summary>
    /// One notice item with routing values and fifteen free-form parameters; every value starts as
    /// an empty string except SendWhere, which is filled from the string table when the item is
    /// built.
    /// </summary>
    public class ServiceCenterNoticeInfoItemModel
    {
        /// <summary>
        /// Like every field here, this is written only through its property, which performs no
        /// validation, trimming or null check.
        /// </summary>
        private string id;
        private string receiveOperator;
        private string sendWhere;
        /// <summary>
        /// Fifteen positional slots that are all handled identically; nothing in this class gives
        /// any slot a meaning. Adding a sixteenth needs a field, a property and a constructor line,
        /// or it will default to null instead of empty.
        /// </summary>
        private string param1;
        private string param2;
        private string param3;
        private string param4;
        private string param5;
        private string param6;
        private string param7;
        private string param8;
        private string param9;
        private string param10;
        private string param11;
        private string param12;
        private string param13;
        private string param14;
        private string param15;
        /// <summary>
        /// No format or uniqueness is enforced, so two items can share an Id and an empty Id is a
        /// valid state.
        /// </summary>
        public string Id
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
            {
                return this.id;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
            {
                this.id = value;
            }
        }
        public string ReceiveOperator
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
            {
                return this.receiveOperator;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
            {
                this.receiveOperator = value;
            }
        }
        /// <summary>
        /// This is the only property whose default is not the empty string, so a fresh item already
        /// carries a send target even if the caller never sets one.
        /// </summary>
        public string SendWhere
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
            {
                return this.sendWhere;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
            {
                this.sendWhere = value;
            }
        }
        /// <summary>
        /// Param1 through Param15 follow one pattern: the getter returns the field and the setter
        /// overwrites it, with null accepted.
        /// </summary>
        public string Param1
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
            {
                return this.param1;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
            {
                this.param1 = value;
            }
        }
        public string Param2
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
            {
                return this.param2;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
            {
                this.param2 = value;
            }
        }
        public string Param3
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
            {
                return this.param3;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
            {
                this.param3 = value;
            }
        }
        public string Param4
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
            {
                return this.param4;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
            {
                this.param4 = value;
            }
        }
        public string Param5
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
            {
                return this.param5;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
            {
                this.param5 = value;
            }
        }
        public string Param6
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
            {
                return this.param6;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
            {
                this.param6 = value;
            }
        }
        public string Param7
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
            {
                return this.param7;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
            {
                this.param7 = value;
            }
        }
        public string Param8
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
            {
                return this.param8;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
            {
                this.param8 = value;
            }
        }
        public string Param9
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
            {
                return this.param9;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
            {
                this.param9 = value;
            }
        }
        public string Param10
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
            {
                return this.param10;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
            {
                this.param10 = value;
            }
        }
        public string Param11
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
            {
                return this.param11;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
            {
                this.param11 = value;
            }
        }
        public string Param12
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
            {
                return this.param12;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
            {
                this.param12 = value;
            }
        }
        public string Param13
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
            {
                return this.param13;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
            {
                this.param13 = value;
            }
        }
        public string Param14
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
            {
                return this.param14;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
            {
                this.param14 = value;
            }
        }
        public string Param15
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
            {
                return this.param15;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
            {
                this.param15 = value;
            }
        }
        /// <summary>
        /// The steps run in order: Id and ReceiveOperator are set first, then the lookup for
        /// SendWhere, then the fifteen parameters. If the lookup throws, the constructor stops
        /// there and no instance reaches the caller.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ServiceCenterNoticeInfoItemModel()
        {
            this.Id = string.Empty;
            this.ReceiveOperator = string.Empty;
            // The cast from object to string is a reference conversion. A null result passes
            // through, leaving SendWhere null despite the empty defaults elsewhere, and an object
            // of any other type would throw InvalidCastException during construction.
            this.SendWhere = (string)LookupValue(593858);
            // All fifteen parameters are cleared to empty strings, so an item never starts with a
            // null parameter, even when a caller fills only the first few.
            this.Param1 = string.Empty;
            this.Param2 = string.Empty;
            this.Param3 = string.Empty;
            this.Param4 = string.Empty;
            this.Param5 = string.Empty;
            this.Param6 = string.Empty;
            this.Param7 = string.Empty;
            this.Param8 = string.Empty;
            this.Param9 = string.Empty;
            this.Param10 = string.Empty;
            this.Param11 = string.Empty;
            this.Param12 = string.Empty;
            this.Param13 = string.Empty;
            this.Param14 = string.Empty;
            this.Param15 = string.Empty;
        }
        /// <summary>
        /// Hands the key straight to Resources2.StringTable.GetString and returns the result typed
        /// as object, so each caller must cast it. It keeps no cache of its own, so every new item
        /// repeats the lookup.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object LookupValue(int key)
        {
            // The key is passed through unchanged, with no range check here, so how an unknown key
            // is handled depends entirely on GetString.
            return Resources2.StringTable.GetString(key);
        }
    }
}
