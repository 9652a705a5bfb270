/*
 * Lists call outcomes with fixed integer values. Each Description attribute holds a display label
 * that can differ from the member name, as NoAnswer does with "No Answer".
 */
using System.ComponentModel;

namespace PELDEBEX.ServerCluster.Phone
{
    public enum CallState
    {
        [Description("Unknown")]
        UnKnown = 0,
        [Description("Connected")]
        Connected = 1,
        [Description("Busy")]
        Busy = 2,
        [Description("No Answer")]
        NoAnswer = 3,
        [Description("Answered")]
        Answered = 4,
        [Description("Voicemail")]
        Voicemail = 5
    }
}
