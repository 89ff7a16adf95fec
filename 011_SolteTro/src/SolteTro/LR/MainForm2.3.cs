/*
 * Turns key presses into hotkey actions and queues requests for the main form. The key-up handler
 * combines the held modifier keys and the released key code, and calls U2v6wygfkyw when both equal
 * the two values read from LiveControl. A second key handler forwards to ibt6OJdIXK2, which may
 * queue an AccountList request on TaskList and then clears two flags. RebackWaitInvite filters a
 * view of invite rows and queues one request carrying all their InviteOrderID values. In both
 * queueing places a request is added only after a check on TaskList with that request returns
 * false, and exceptions in two methods are passed to a LiveControl call prefixed with the method's
 * name.
 */
using C1.Win.C1FlexGrid;
using LiveReception;
using System;
using System.Data;
using System.Management;
using System.Runtime.CompilerServices;
using System.Web.Services.Protocols;
using System.Windows.Forms;

namespace SolteTro.LR
{
    public partial class MainForm2 : Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void YJw6OeEEK3H(object sender, KeyEventArgs e)
        {
            // Both start empty, so a press with no modifier held compares as None, which is 0.
            ZoosHotKey.Modifiers modifiers = ZoosHotKey.Modifiers.None;
            Keys keys = Keys.None;
            try
            {
                // When the value later compared with the key code is zero or negative, the handler
                // returns before reading any keys.
                if (LiveControl.VjcQAsT2SufUrHCSBxfa(LiveControl.NWfNapT2MHUtISWKd3aK()) <= 0)
                {
                    return;
                }
                // Each held modifier adds its own flag; holding Ctrl and Shift gives MOD_CONTROL |
                // MOD_SHIFT.
                if ((Control.ModifierKeys & Keys.Control) != Keys.None)
                {
                    modifiers |= ZoosHotKey.Modifiers.MOD_CONTROL;
                }
                if ((Control.ModifierKeys & Keys.Shift) != Keys.None)
                {
                    modifiers |= ZoosHotKey.Modifiers.MOD_SHIFT;
                }
                if ((Control.ModifierKeys & Keys.Alt) != Keys.None)
                {
                    modifiers |= ZoosHotKey.Modifiers.MOD_ALT;
                }
                if ((Control.ModifierKeys & Keys.LWin) != Keys.None || (Control.ModifierKeys & Keys.RWin) != Keys.None)
                {
                    modifiers |= ZoosHotKey.Modifiers.MOD_WIN;
                }
                keys = e.KeyCode;
                // Both the combined flags and the key code must equal their stored values;
                // matching only one of them does nothing.
                if (LiveControl.jmbgjnT2pjiGNB2MSEAq(LiveControl.NWfNapT2MHUtISWKd3aK()) == (int)modifiers
                    && LiveControl.VjcQAsT2SufUrHCSBxfa(LiveControl.NWfNapT2MHUtISWKd3aK()) == (int)keys)
                {
                    this.U2v6wygfkyw();
                }
            }
            catch (Exception ex)
            {
                // Errors are not rethrown; the passed text is the fixed prefix followed by the
                // exception text.
                LiveControl.fGP6PYT2yFHdgRVbukpi(string.Concat("uiHotKey_KeyUpــــ", ex.ToString()));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WSE6OX629ql(object sender, KeyEventArgs e)
        {
            this.ibt6OJdIXK2();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ibt6OJdIXK2()
        {
            bool @bool = LiveControl.FfiaDLT29BYrG4hKa6Ux(LiveControl.NWfNapT2MHUtISWKd3aK());
            if (!@bool)
            {
                return;
            }
            // Assigned before the checks below, so it is updated even when the method returns
            // early.
            this.RH96rPRJ6aV = LiveControl.IYdcw6T2AQ3FiNUPIDdA();
            // Returning here also skips clearing Ak16rTIwCLU and V1u6rji51hl at the end.
            if (LiveControl.rJL1lRT2qKExNuwWOBwZ(this.TBg6fQbgop1) || !this.Ak16rTIwCLU)
            {
                return;
            }
            if (LiveControl.qWgGcxT2PPQPvRXXefaU(this.R1m6ink6OV1) && LiveControl.jQDhEkT2FQ3ejUyRR256(LiveControl.XF8bTETkhPWOoQNKjooK(this.zi06iilCEiN)) > 1)
            {
                HttpRequestPM request = default(HttpRequestPM);
                request.cmd = RestModel.AccountList;
                if (!LiveControl.WEQ7nhT2BBgLMDjd7lij(this.TaskList, request))
                {
                    LiveControl.kyxiTqT2auNBieprUPju(this.TaskList, request);
                }
            }
            // Reached whether or not a request was queued.
            this.Ak16rTIwCLU = false;
            this.V1u6rji51hl = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RebackWaitInvite()
        {
            try
            {
                DataView dataView = new DataView();
                // If the source is null or empty, dataView stays the parameterless new DataView
                // and no filter is applied.
                if (LiveControl.X9Y4qiT2HdTy5dvSNAup(LiveControl.kPcEH6T2nv4dPsNx4uqI().ods) != null && LiveControl.cXvPEvT2tZ69YvSxVVSV(LiveControl.X9Y4qiT2HdTy5dvSNAup(LiveControl.kPcEH6T2nv4dPsNx4uqI().ods)) > 0)
                {
                    dataView = (DataView)LiveControl.hH71YbT2Q1YxG1QvIi77(LiveControl.X9Y4qiT2HdTy5dvSNAup(LiveControl.kPcEH6T2nv4dPsNx4uqI().ods));
                    // The filter joins the IsInvite value read from LiveControl with fixed
                    // conditions on RoomType and AccountStatus.
                    LiveControl.AJ8FheT25rXVblKYlFk2(dataView, LiveControl.Edv2pfT261XbkSyeTBwJ("IsInvite=", LiveControl.AAVL9cT2ITMb9VEK9uWh(LiveControl.NWfNapT2MHUtISWKd3aK()), " and RoomType!=3 and AccountStatus<>36"));
                }
                if (dataView != null && LiveControl.PlKWcnT2177OCp0ynnaX(dataView) > 0)
                {
                    HttpRequestPM request = new HttpRequestPM();
                    request.cmd = InviteOrderOperate.APIUrl;
                    request.sid = LiveControl.kPcEH6T2nv4dPsNx4uqI().currentsessionid;
                    string text = "";
                    foreach (DataRowView dataRowView in dataView)
                    {
                        // Each ID is followed by a bar, so IDs 7 and 9 give "7|9|".
                        text = (string)LiveControl.Edv2pfT261XbkSyeTBwJ(text, dataRowView["InviteOrderID"].ToString(), "|");
                    }
                    request.otherdata = new string[]
                    {
                        "redo",
                        text
                    };
                    // Same guard as in ibt6OJdIXK2: the request reaches the second call only when
                    // the first returns false.
                    if (!LiveControl.WEQ7nhT2BBgLMDjd7lij(this.TaskList, request))
                    {
                        LiveControl.kyxiTqT2auNBieprUPju(this.TaskList, request);
                    }
                }
            }
            catch (Exception ex)
            {
                LiveControl.fGP6PYT2yFHdgRVbukpi(LiveControl.qW6seNT2VZtcv8avUNCJ("RebackWaitInvite\u3b43", ex.ToString()));
            }
        }
    }
}
