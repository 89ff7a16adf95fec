/*
 * Defines three event-argument classes and three matching handler delegates inside the typed
 * DataSet, one set for each row type: city, city relocation and session city. Each argument object
 * takes a row and a DataRowAction in its constructor and then exposes them only through read-only
 * getters. Handlers therefore receive a fixed record of which row changed and how. Each delegate
 * uses the standard sender-plus-arguments shape, with the matching argument class as its second
 * parameter.
 */
namespace SolteTro.LR.ParametersSetting {

    public partial class DSCityRelocation : global::System.Data.DataSet {

        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class CityRowChangeEvent : global::System.EventArgs {

            /// <summary>
            /// Holds the kind of change, such as Add, Change or Delete. It is set only in the
            /// constructor and has no setter, so it cannot change afterwards.
            /// </summary>
            private global::System.Data.DataRowAction eventAction;

            /// <summary>
            /// Stores both arguments as given, with no null check, so a null row is kept and later
            /// returned by Row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public CityRowChangeEvent(DSCityRelocation.CityRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            /// <summary>
            /// Returns the row passed to the constructor; NoInlining keeps the getter as its own
            /// call frame instead of letting the JIT fold it into the caller.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public DSCityRelocation.CityRow Row {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get { return this.eventRow; }
            }

            /// <summary>
            /// Returns the action value fixed at construction.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataRowAction Action {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get { return this.eventAction; }
            }
        }


        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class CityRelocationRowChangeEvent : global::System.EventArgs {

            /// <summary>
            /// Follows the same read-only pattern as the city arguments, but is typed for
            /// relocation rows.
            /// </summary>
            private global::System.Data.DataRowAction eventAction;
            /// <summary>
            /// Accepts any DataRowAction value without validation.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public CityRelocationRowChangeEvent(DSCityRelocation.CityRelocationRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            /// <summary>
            /// Returns the stored relocation row unchanged.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public DSCityRelocation.CityRelocationRow Row {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get { return this.eventRow; }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataRowAction Action {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get { return this.eventAction; }
            }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class SessionCityRowChangeEvent : global::System.EventArgs {

            /// <summary>
            /// Holds the kind of change for a session city row, fixed at construction.
            /// </summary>
            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public SessionCityRowChangeEvent(DSCityRelocation.SessionCityRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            /// <summary>
            /// Returns the session city row given to the constructor.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public DSCityRelocation.SessionCityRow Row {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get { return this.eventRow; }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataRowAction Action {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get { return this.eventAction; }
            }
        }


        /// <summary>
        /// Handler for city row changes; the sender arrives as a plain object and must be cast
        /// before use.
        /// </summary>
        public delegate void CityRowChangeEventHandler(object sender, DSCityRelocation.CityRowChangeEvent e);

        /// <summary>
        /// Handler typed to receive relocation-row change arguments.
        /// </summary>
        public delegate void CityRelocationRowChangeEventHandler(object sender, DSCityRelocation.CityRelocationRowChangeEvent e);

        /// <summary>
        /// Handler typed to receive session-city change arguments.
        /// </summary>
        public delegate void SessionCityRowChangeEventHandler(object sender, DSCityRelocation.SessionCityRowChangeEvent e);
    }
}
