/*
 * Holds the state of one named store: a SQLite data-access object, a name, a Newtonsoft.Json
 * JObject and a loaded flag. Each is read and written through a plain get/set method pair over a
 * private field. None of the setters check their input, so null values and any combination of
 * values are accepted as given. The constructor runs the static InitializeStore step before
 * passing the new instance to fIVCsFtgZWdHhVB9SEL.
 */
using ZenteTo.Common;
using Newtonsoft.Json.Linq;
using System.Runtime.CompilerServices;

namespace Storage
{
    partial class DataStore
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataAccessSqlite GetDataAccess()
        {
            return this._dataAccess;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetDataAccess(DataAccessSqlite value)
        {
            _dataAccess = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetName()
        {
            return this._name;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetName(string value)
        {
            _name = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public JObject GetJson()
        {
            return this._json;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetJson(JObject value)
        {
            _json = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetIsLoaded()
        {
            return this._isLoaded;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetIsLoaded(bool value)
        {
            _isLoaded = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataStore()
        {
            InitializeStore();
            fIVCsFtgZWdHhVB9SEL(this);
        }

        #region Inlines
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeStore()
        {
            Bootstrap.Bootstrapper.cc7jYNrzUwyi9();
        }
        #endregion

        private DataAccessSqlite _dataAccess;

        private string _name;

        private JObject _json;

        /// <summary>
        /// Only SetIsLoaded changes this flag; nothing in this class ties it to whether _json or
        /// _dataAccess has been set, so callers must keep them consistent.
        /// </summary>
        private bool _isLoaded;
    }
}
