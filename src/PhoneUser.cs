/*
 * Holds one phone call record: line and dialed details, caller and connected party details, start
 * and end times, duration, outcome, new-item flags and two Guid references. Each stored value
 * carries a Field attribute with a CV-prefixed name. Apart from converting the three enum values
 * to and from strings, the class has no logic. It does not compute Duration from StartTime and
 * EndTime, and it checks no values.
 */
using System;

using PELDEBEX.ServerCluster.Common;

namespace PELDEBEX.ServerCluster.Phone
{
    [Serializable]
    [Item]
    public class PhoneUser : ObjectBase<PhoneUser>
    {
        /// <summary>
        /// The three enum-backed values are kept as strings in private fields because only these
        /// fields carry the Field mapping; the typed properties below them are not mapped.
        /// </summary>
        [Field("CVCallState")]
        string m_callState;
        [Field("CVdirection")]
        string m_direction;
        [Field("CVitemNewDirection")]
        string m_itemNewDirection;

        /// <summary>
        /// Leaves every field at its default, so the three string-backed enum fields start as null
        /// until their setters run.
        /// </summary>
        public PhoneUser()
        {
        }

        public ItemDirection Direction
        {
            // Enum.Parse throws ArgumentNullException while m_direction is null and
            // ArgumentException for a name that is not a member. It also accepts a numeric string
            // such as "1".
            get { return (ItemDirection)Enum.Parse(typeof(ItemDirection), m_direction); }
            // ToString stores the member name, so a value set here parses back to the same member.
            // An undefined numeric value cast to the enum is stored as its digits, which Parse
            // still accepts.
            set { m_direction = value.ToString(); }
        }


        [Field("CVstartTime")]
        public DateTime StartTime
        {
            get;
            set;
        }

        [Field("CVendTime")]
        public DateTime EndTime
        {
            get;
            set;
        }

        /// <summary>
        /// Plain text, so whatever string is assigned is stored even if it disagrees with StartTime
        /// and EndTime.
        /// </summary>
        [Field("CVduration")]
        public string Duration
        {
            get;
            set;
        }

        [Field("CVlineName")]
        public string LineName
        {
            get;
            set;
        }

        [Field("CVdialName")]
        public string DialName
        {
            get;
            set;
        }

        [Field("CVdialNumber")]
        public string DialNumber
        {
            get;
            set;
        }

        [Field("CVcallerName")]
        public string CallerName
        {
            get;
            set;
        }

        [Field("CVcallerNumber")]
        public string CallerNumber
        {
            get;
            set;
        }

        [Field("CVcallerAreaCode")]
        public string CallerAreaCode
        {
            get;
            set;
        }

        [Field("CVcallerLocalNumber")]
        public string CallerLocalNumber
        {
            get;
            set;
        }

        [Field("CVcallerIfBlocked")]
        public string CallerIfBlocked
        {
            get;
            set;
        }

        [Field("CVcallerIfOutOfArea")]
        public string CallerIfOutOfArea
        {
            get;
            set;
        }


        [Field("CVcallerEntityName")]
        public string CallerEntityName
        {
            get;
            set;
        }

        [Field("CVcallerCompanyName")]
        public string CallerCompanyName
        {
            get;
            set;
        }


        [Field("CVconnectedName")]
        public string ConnectedName
        {
            get;
            set;
        }

        [Field("CVconnectedNumber")]
        public string ConnectedNumber
        {
            get;
            set;
        }

        [Field("CVconnectedAreaCode")]
        public string ConnectedAreaCode
        {
            get;
            set;
        }

        [Field("CVconnectedLocalNumber")]
        public string ConnectedLocalNumber
        {
            get;
            set;
        }

        [Field("CVconnectedIfBlocked")]
        public string ConnectedIfBlocked
        {
            get;
            set;
        }

        [Field("CVconnectedIfOutOfArea")]
        public string ConnectedIfOutOfArea
        {
            get;
            set;
        }


        [Field("CVconnectedEntityName")]
        public string ConnectedEntityName
        {
            get;
            set;
        }

        [Field("CVconnectedCompanyName")]
        public string ConnectedCompanyName
        {
            get;
            set;
        }

        public CallState CallState
        {
            // The stored text is the member name, for example "NoAnswer", not the Description
            // label "No Answer". Parsing the label would throw ArgumentException.
            get { return (CallState)Enum.Parse(typeof(CallState), m_callState); }
            set { m_callState = value.ToString(); }
        }

        public ItemDirection ItemNewDirection
        {
            // Stored apart from m_direction, so the two directions can differ. It parses under the
            // same rules, including the exception while the field is still null.
            get { return (ItemDirection)Enum.Parse(typeof(ItemDirection), m_itemNewDirection); }
            set { m_itemNewDirection = value.ToString(); }
        }

        [Field("CVitemNewIsKnown")]
        public bool ItemNewIsKnown
        {
            get;
            set;
        }

        [Field("CVitemNewIsRead")]
        public bool ItemNewIsRead
        {
            get;
            set;
        }

        [Field("CVitemNewTimestamp")]
        public DateTime ItemNewTimestamp
        {
            get;
            set;
        }

        [Field("CVrecordingId")]
        public Guid RecordingId
        {
            get;
            set;
        }

        [Field("CVcommentId")]
        public Guid CommentId
        {
            get;
            set;
        }
    }
}
