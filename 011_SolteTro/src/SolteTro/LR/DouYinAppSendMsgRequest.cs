/*
 * Holds nine values, seven strings and two booleans, each in a private backing field read or
 * written through a public property whose accessors only return or assign that field. No accessor
 * validates, trims or converts, so whatever a caller assigns, including null or an empty string,
 * comes back unchanged on the next read. Instances share no state and no call order is required.
 */
using System.Collections.Concurrent;
using System.Web;
namespace SolteTro.LR
{
    /// <summary>
    /// A new instance starts with every string property null and both boolean properties false,
    /// since no constructor or initializer assigns them.
    /// </summary>
    public class DouYinAppSendMsgRequest
    {
        /// <summary>
        /// Each backing field is read and written only by the property of matching name below, so
        /// that property is the sole way in from outside the class.
        /// </summary>
        private string _openid;

        private string _content;

        private string _oname;

        private string _siteid;

        private string _dyid;

        private string _msgtype;

        private bool _state;

        private bool _ifsechit;

        private string _autotype;

        public string openid
        {
            // NoInlining keeps the JIT from inlining this accessor, so every property read or
            // write is an actual method call; every getter and setter in the class carries the
            // same attribute.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _openid;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // No lock guards the assignment, so when two threads set the same instance, the
                // last write to finish wins.
                _openid = value;
            }
        }
        public string content
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _content;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _content = value;
            }
        }
        public string oname
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _oname;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _oname = value;
            }
        }
        public string siteid
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _siteid;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _siteid = value;
            }
        }
        public string dyid
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _dyid;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _dyid = value;
            }
        }
        public string msgtype
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _msgtype;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _msgtype = value;
            }
        }
        /// <summary>
        /// state and ifsechit are plain booleans with no null state, so an unset one reads the same
        /// as one set to false.
        /// </summary>
        public bool state
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _state;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _state = value;
            }
        }
        public bool ifsechit
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _ifsechit;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _ifsechit = value;
            }
        }
        /// <summary>
        /// autotype, like the other string properties, is not checked against any allowed set of
        /// values; any string or null is accepted.
        /// </summary>
        public string autotype
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _autotype;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // The setter overwrites the field without raising any change notification.
                _autotype = value;
            }
        }
    }
}
