/*
 * Holds one record of page-related values as twenty mutable properties. Each property is a plain
 * get/set over its own private field, with no validation, conversion or change notification. The
 * only logic is the constructor, which gives every property a starting value: zero for the numeric
 * id, DateTime.MinValue for the time, an empty string for most text values, and null for three of
 * them. Code reading a new instance must therefore treat both empty and null as "not set",
 * depending on the property.
 */
using System;

namespace SolteTro.LR
{
    /// <summary>
    /// Properties can be assigned in any order and any number of times, and the last assignment
    /// wins. No property reads or changes another.
    /// </summary>
    public class TrackRecord
    {
        /// <summary>
        /// Backing store for pm3_pid. As a long it cannot be null, so the constructor's 0 is its
        /// only "not set" value.
        /// </summary>
        private long pageId;
        private string url;
        private string refer;
        private string searchKey;
        /// <summary>
        /// Backing store for pm3_vtime. DateTime is a value type and cannot be null, so the
        /// constructor uses DateTime.MinValue as its unset value.
        /// </summary>
        private DateTime visitTime;
        private string pageTitle;
        private string referTitle;
        private string clientId;
        private string referDomain;
        private string ipAddress;
        /// <summary>
        /// extendField1 through extendField10 back the ten pm3_extendfieldN properties one to one;
        /// for example, pm3_extendfield7 reads and writes extendField7.
        /// </summary>
        private string extendField1;
        private string extendField2;
        private string extendField3;
        private string extendField4;
        private string extendField5;
        private string extendField6;
        private string extendField7;
        private string extendField8;
        private string extendField9;
        private string extendField10;

        /// <summary>
        /// The public property names differ from the private field names. Anything that works
        /// through the public members sees pm3_pid, not pageId.
        /// </summary>
        public long pm3_pid
        {
            get
            {
                return this.pageId;
            }
            set
            {
                this.pageId = value;
            }
        }

        public string pm3_url
        {
            get
            {
                return this.url;
            }
            set
            {
                this.url = value;
            }
        }

        public string pm3_refer
        {
            get
            {
                return this.refer;
            }
            set
            {
                this.refer = value;
            }
        }

        public string pm3_searchkey
        {
            get
            {
                return this.searchKey;
            }
            set
            {
                this.searchKey = value;
            }
        }

        /// <summary>
        /// The setter accepts any DateTime, including MinValue, so an explicitly stored MinValue
        /// cannot be told apart from the constructor default.
        /// </summary>
        public DateTime pm3_vtime
        {
            get
            {
                return this.visitTime;
            }
            set
            {
                this.visitTime = value;
            }
        }

        public string pm3_ptitle
        {
            get
            {
                return this.pageTitle;
            }
            set
            {
                this.pageTitle = value;
            }
        }

        public string pm3_rtitle
        {
            get
            {
                return this.referTitle;
            }
            set
            {
                this.referTitle = value;
            }
        }

        /// <summary>
        /// ClientId and IpAddress do not use the pm3_ prefix of the other properties, but they are
        /// plain pass-throughs like the rest.
        /// </summary>
        public string ClientId
        {
            get
            {
                return this.clientId;
            }
            set
            {
                this.clientId = value;
            }
        }

        public string pm3_rdomain
        {
            get
            {
                return this.referDomain;
            }
            set
            {
                this.referDomain = value;
            }
        }

        public string IpAddress
        {
            get
            {
                return this.ipAddress;
            }
            set
            {
                this.ipAddress = value;
            }
        }

        public string pm3_extendfield1
        {
            get
            {
                return this.extendField1;
            }
            set
            {
                this.extendField1 = value;
            }
        }

        public string pm3_extendfield2
        {
            get
            {
                return this.extendField2;
            }
            set
            {
                this.extendField2 = value;
            }
        }

        public string pm3_extendfield3
        {
            get
            {
                return this.extendField3;
            }
            set
            {
                this.extendField3 = value;
            }
        }

        public string pm3_extendfield4
        {
            get
            {
                return this.extendField4;
            }
            set
            {
                this.extendField4 = value;
            }
        }

        public string pm3_extendfield5
        {
            get
            {
                return this.extendField5;
            }
            set
            {
                this.extendField5 = value;
            }
        }

        public string pm3_extendfield6
        {
            get
            {
                return this.extendField6;
            }
            set
            {
                this.extendField6 = value;
            }
        }

        public string pm3_extendfield7
        {
            get
            {
                return this.extendField7;
            }
            set
            {
                this.extendField7 = value;
            }
        }

        public string pm3_extendfield8
        {
            get
            {
                return this.extendField8;
            }
            set
            {
                this.extendField8 = value;
            }
        }

        public string pm3_extendfield9
        {
            get
            {
                return this.extendField9;
            }
            set
            {
                this.extendField9 = value;
            }
        }

        public string pm3_extendfield10
        {
            get
            {
                return this.extendField10;
            }
            set
            {
                this.extendField10 = value;
            }
        }

        /// <summary>
        /// Assigns through the properties rather than the fields. Because the setters only store
        /// the value, the result is the same as setting the fields directly.
        /// </summary>
        public TrackRecord()
        {
            this.pm3_pid = 0L;
            this.pm3_url = string.Empty;
            this.pm3_refer = string.Empty;
            // searchKey, referDomain and ipAddress start as null while the other strings start
            // empty. Callers that call string methods on these three must check for null first.
            this.pm3_searchkey = null;
            // MinValue is the earliest possible DateTime, so a record whose time was never set
            // sorts before any record with a real time.
            this.pm3_vtime = DateTime.MinValue;
            this.pm3_ptitle = string.Empty;
            this.pm3_rtitle = string.Empty;
            this.ClientId = string.Empty;
            this.pm3_rdomain = null;
            this.IpAddress = null;
            // All ten extension fields start empty, so an unused one reads back as an empty string
            // rather than null unless a caller assigns null.
            this.pm3_extendfield1 = string.Empty;
            this.pm3_extendfield2 = string.Empty;
            this.pm3_extendfield3 = string.Empty;
            this.pm3_extendfield4 = string.Empty;
            this.pm3_extendfield5 = string.Empty;
            this.pm3_extendfield6 = string.Empty;
            this.pm3_extendfield7 = string.Empty;
            this.pm3_extendfield8 = string.Empty;
            this.pm3_extendfield9 = string.Empty;
            this.pm3_extendfield10 = string.Empty;
        }
    }
}
