/*
 * Holds a name and a separate label, which GetLabel and SetLabel read and write through the siteid
 * field.
 */
using NamedItems;

namespace NamedItems {
    class NamedItem {
        string siteid;

        public string GetLabel() {
            return siteid;
        }

        public void SetLabel(string value) {
            siteid = value;
        }

        public string Name {
            get;
            set;
        }


    };


}
