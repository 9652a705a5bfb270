/*
 * Lists phone status values, each tagged with a Description label that can be read through
 * reflection.
 */
namespace PELDEBEX.ServerCluster.Phone
{
    public enum PhoneStatus
    {
        [System.ComponentModel.Description("Unknown")]
        Unknown = 0,
        [System.ComponentModel.Description("Answered")]
        Answered = 1,
        /// <summary>
        /// The label adds a space that the member name lacks.
        /// </summary>
        [System.ComponentModel.Description("No Answer")]
        NoAnswer = 2,
        [System.ComponentModel.Description("Failed")]
        Failed = 3,
        [System.ComponentModel.Description("Busy")]
        Busy = 4,
    }
}
