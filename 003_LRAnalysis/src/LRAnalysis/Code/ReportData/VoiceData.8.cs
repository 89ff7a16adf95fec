/*
 * Gives the nested VoiceTime statistics class lowercase read-write properties, each passing
 * straight through to one camel-case field of the same instance, so a value written under one name
 * is read back under the other.
 */
using System.Collections.Generic;
using LRAnalysis.ReportData.Entity;
using LRAnalysis_v2.Model;
namespace LRAnalysis.Code.ReportData
{
    public partial class VoiceData
    {
        partial class VoiceTime
        {
            /// <summary>
            /// The value moves with no conversion or range check, so any int, including zero or
            /// negative, is stored as given.
            /// </summary>
            public int sdate { get { return statDate; } set { statDate = value; } }
            public int visitorcount { get { return visitorCount; } set { visitorCount = value; } }
            public int talkcount { get { return talkCount; } set { talkCount = value; } }
            public int supportcount { get { return supportCount; } set { supportCount = value; } }
            public int voicetalkcount { get { return voiceTalkCount; } set { voiceTalkCount = value; } }
            public int voicecount { get { return voiceCount; } set { voiceCount = value; } }
            public int playcount { get { return playCount; } set { playCount = value; } }
            public int callphonecount { get { return callPhoneCount; } set { callPhoneCount = value; } }
            public int pcount { get { return pCount; } set { pCount = value; } }
            public int hcount { get { return hCount; } set { hCount = value; } }
            public int jcount { get { return jCount; } set { jCount = value; } }
            /// <summary>
            /// The getter hands out the field's own dictionary, not a copy, so entries a caller
            /// adds or removes change this instance; assigning replaces the whole reference, and
            /// null is stored as given.
            /// </summary>
            public Dictionary<int, int> turneffect { get { return turnEffect; } set { turnEffect = value; } }
        }
    }
}
