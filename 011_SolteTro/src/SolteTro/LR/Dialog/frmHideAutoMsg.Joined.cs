// HideAutoMsgFrm's helper that its constructor calls and no piece holds: the list of the form's live instances.
using System;
using System.Collections.Generic;

namespace SolteTro.LR.Dialog
{
    public partial class HideAutoMsgFrm
    {
        private static readonly List<WeakReference> __ENCList = new List<WeakReference>();

        private static void AddToInstanceList(object instance)
        {
            lock (__ENCList) { __ENCList.Add(new WeakReference(instance)); }
        }
    }
}
