/*
 * Holds six untyped ArrayList filter collections in a serializable class nested inside Condition,
 * and gives each a fresh empty list on construction.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using System.Net.Mail;
namespace HistoryRecord.BusinessLogic.HistoryRecord
{
    public class Condition
    {
        
        [Serializable]
        public class RecordsFilters
        {
            /// <summary>
            /// ArrayList stores elements as object, so code reading these lists must cast each
            /// entry.
            /// </summary>
            public System.Collections.ArrayList friendlink { get; set; }
            public System.Collections.ArrayList searchlink { get; set; }
            public System.Collections.ArrayList searchkey { get; set; }
            public System.Collections.ArrayList ipfrom { get; set; }
            public System.Collections.ArrayList pageurl { get; set; }

            public System.Collections.ArrayList pingjias { get; set; }

            /// <summary>
            /// Creating every list here lets callers add entries at once without null checks,
            /// though the public setters allow a list to be replaced later.
            /// </summary>
            public RecordsFilters()
            {
                this.friendlink = new System.Collections.ArrayList();
                this.searchlink = new System.Collections.ArrayList();
                this.searchkey = new System.Collections.ArrayList();
                this.ipfrom = new System.Collections.ArrayList();
                this.pageurl = new System.Collections.ArrayList();
                this.pingjias = new System.Collections.ArrayList();
            }
        }
    }
}
