// The real-time malicious-visit panel of the main window: the feydj screen Realtimefeydj under the name the main
// window's code uses (its members, events and delegate types are Realtimefeydj's).
namespace SolteTro.LR.MaliceVisit
{
    public class MaliceVisitAnalysis : feydj.Realtimefeydj
    {
    }
}
