/*
 * Defines the stored shape of recorded phone calls: string constants naming a table and its
 * columns, a persisted Phone record, a smaller PhoneIndex record, dialing-rule settings, and two
 * wrappers that carry a Phone together with related data. Phone and PhoneIndex tag their values
 * with column names from Constants through Field attributes, so both classes share one name for
 * the same column. Enum-valued properties keep a string in an annotated backing field and convert
 * on every access, while plain values carry the attribute on the property. A Phone can be built by
 * copying a PhoneUser.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Common;

namespace PELDEBEX.ServerCluster.Phone
{
    /// <summary>
    /// Every name here is a plain string used in attributes. Changing a value renames the column
    /// for each class that references it, so stored data written under the old name will no longer
    /// line up.
    /// </summary>
    public class Constants
    {
        /// <summary>
        /// Table name passed to the Item attribute on Phone. PhoneIndex uses a bare Item attribute
        /// and does not reference it.
        /// </summary>
        public const string PhoneTable = "Phone";

        public class Phone
        {
            public const string RecordingId = "CVrecordingId";
            public const string Direction = "CVdirection";
            public const string StartTime = "CVstartTime";
            public const string EndTime = "CVendTime";
            public const string Duration = "CVduration";
            public const string LineName = "CVlineName";

            public const string DialName = "CVdialName";
            public const string DialNumber = "CVdialNumber";

            public const string CallerName = "CVcallerName";
            public const string CallerNumber = "CVcallerNumber";
            public const string CallerAreaCode = "CVcallerAreaCode";
            public const string CallerLocalNumber = "CVcallerLocalNumber";
            public const string CallerIfBlocked = "CVcallerIfBlocked";
            public const string CallerIfOutOfArea = "CVcallerIfOutOfArea";
            public const string CallerEntityName = "CVcallerEntityName";
            public const string CallerCompanyName = "CVcallerCompanyName";

            public const string ConnectedName = "CVconnectedName";
            public const string ConnectedNumber = "CVconnectedNumber";
            public const string ConnectedAreaCode = "CVconnectedAreaCode";
            public const string ConnectedLocalNumber = "CVconnectedLocalNumber";
            public const string ConnectedIfBlocked = "CVconnectedIfBlocked";
            public const string ConnectedIfOutOfArea = "CVconnectedIfOutOfArea";
            public const string ConnectedEntityName = "CVconnectedEntityName";
            public const string ConnectedCompanyName = "CVconnectedCompanyName";

            /// <summary>
            /// Unlike its siblings, this value has a capital C after the prefix. Any lookup by this
            /// name must keep that exact casing.
            /// </summary>
            public const string CallState = "CVCallState";
            public const string IndexUpdate = "CVindexUpdate";
            /// <summary>
            /// Same string as PhoneIndexItems.CommentId, so both constants name one column.
            /// </summary>
            public const string CommentId = "CVcommentId";
        }

        /// <summary>
        /// Names prefixed with ItemNew. No class in this file refers to them.
        /// </summary>
        public class PhoneUser
        {
            public const string ItemNewDirection = "CVitemNewDirection";
            public const string ItemNewIsKnown = "CVitemNewIsKnown";
            public const string ItemNewIsRead = "CVitemNewIsRead";
            public const string ItemNewTimestamp = "CVitemNewTimestamp";
        }

        /// <summary>
        /// Extra column names used only by PhoneIndex, for values that Phone does not store.
        /// </summary>
        public class PhoneIndexItems
        {
            public const string CommentPath = "CVcommentPath";
            public const string CommentDepotId = "CVcommentDepotId";
            public const string CommentId = "CVcommentId";
        }
    }

    /// <summary>
    /// Per-site dialing settings. The fields are public and serializable, with no checks on their
    /// contents.
    /// </summary>
    [Serializable]
    public class DialingRules
    {
        public string AreaCode;
        public string Country;
        public string OutsideLineDial;
        /// <summary>
        /// Starts as an empty array rather than null, so a fresh instance can be looped over
        /// without a null check unless something later assigns null.
        /// </summary>
        public AreaCodeRule[] AreaCodeRules = new AreaCodeRule[0];

        public string CountryCode
        {
            // Recomputed on each read by looking up Country in a dictionary that is not defined
            // here. It gives a result only when Country is one of that dictionary's keys, and the
            // stored value is turned into text with ToString.
            get => Property.Constants.CountryCodeDictionary[Country].ToString();
        }

        /// <summary>
        /// One rule per area code, held inside DialingRules.AreaCodeRules. As a struct it is copied
        /// on assignment, so changing a copy taken out of the array leaves the array entry
        /// unchanged.
        /// </summary>
        [Serializable]
        public struct AreaCodeRule
        {
            public string AreaCode;
            public string DialPrefix;
            public bool IncludeAreaCodePrefix;
            public string[] OnlyPrefixes;
        }
    }

    /// <summary>
    /// Full call record mapped to the Phone table. Its identity and bookkeeping values (Id,
    /// Timestamp, Version, IsRemoved) come from ObjectBase, as the copy constructor's assignments
    /// show.
    /// </summary>
    [Serializable]
    [Item(Constants.PhoneTable)]
    public class Phone : ObjectBase<Phone>, IIndexItem
    {
        /// <summary>
        /// The three enum values are stored here as their string names. The attribute sits on the
        /// field because the public properties expose the enum type, not the stored string.
        /// </summary>
        [Field(Constants.Phone.CallState)] private string m_callState;
        [Field(Constants.Phone.Direction)] private string m_direction;
        [Field(Constants.Phone.IndexUpdate)] private string m_indexUpdate;
        /// <summary>
        /// These plain backing fields carry no attribute of their own. Their column names are
        /// attached to the matching public properties below.
        /// </summary>
        private string m_callerAreaCode;
        private string m_callerCompanyName;
        private string m_callerEntityName;
        private string m_callerIfBlocked;
        private string m_callerIfOutOfArea;
        private string m_callerLocalNumber;
        private string m_callerName;
        private string m_callerNumber;
        private Guid m_commentId;

        private string m_connectedAreaCode;
        private string m_connectedCompanyName;
        private string m_connectedEntityName;
        private string m_connectedIfBlocked;
        private string m_connectedIfOutOfArea;
        private string m_connectedLocalNumber;
        private string m_connectedName;
        private string m_connectedNumber;
        private string m_dialName;
        private string m_dialNumber;
        private string m_duration;
        private DateTime m_endTime;
        private string m_lineName;
        private Guid m_recordingId;
        private DateTime m_startTime;

        /// <summary>
        /// Leaves every string field null. Reading Direction, CallState or IndexUpdate before they
        /// are assigned passes null to Enum.Parse, which throws ArgumentNullException.
        /// </summary>
        public Phone()
        {
        }

        /// <summary>
        /// Copies a PhoneUser value by value, including the inherited Id, Timestamp, Version and
        /// IsRemoved. IndexUpdate is not among the copied values, so it stays null until assigned.
        /// Direction and CallState go through their enum properties on both sides, so each is
        /// turned back into a string here.
        /// </summary>
        public Phone(PhoneUser phoneUser)
        {
            CallerAreaCode = phoneUser.CallerAreaCode;
            CallerCompanyName = phoneUser.CallerCompanyName;
            CallerEntityName = phoneUser.CallerEntityName;
            CallerIfBlocked = phoneUser.CallerIfBlocked;
            CallerIfOutOfArea = phoneUser.CallerIfOutOfArea;
            CallerLocalNumber = phoneUser.CallerLocalNumber;
            CallerName = phoneUser.CallerName;
            CallerNumber = phoneUser.CallerNumber;
            Id = phoneUser.Id;
            CallState = phoneUser.CallState;
            ConnectedAreaCode = phoneUser.ConnectedAreaCode;
            ConnectedCompanyName = phoneUser.ConnectedCompanyName;
            ConnectedEntityName = phoneUser.ConnectedEntityName;
            ConnectedIfBlocked = phoneUser.ConnectedIfBlocked;
            ConnectedIfOutOfArea = phoneUser.ConnectedIfOutOfArea;
            ConnectedLocalNumber = phoneUser.ConnectedLocalNumber;
            ConnectedName = phoneUser.ConnectedName;
            ConnectedNumber = phoneUser.ConnectedNumber;
            DialName = phoneUser.DialName;
            DialNumber = phoneUser.DialNumber;
            Direction = phoneUser.Direction;
            Duration = phoneUser.Duration;
            EndTime = phoneUser.EndTime;
            LineName = phoneUser.LineName;
            StartTime = phoneUser.StartTime;
            RecordingId = phoneUser.RecordingId;
            CommentId = phoneUser.CommentId;
            Timestamp = phoneUser.Timestamp;
            Version = phoneUser.Version;
            IsRemoved = phoneUser.IsRemoved;
        }

        /// <summary>
        /// Converts on every access. Setting a named member stores its name. An undefined value
        /// such as (ItemDirection)99 is stored as "99", and Enum.Parse accepts that numeric text,
        /// so it reads back as 99. Any other text in the field makes Enum.Parse throw
        /// ArgumentException, because parsing is case-sensitive by default.
        /// </summary>
        public ItemDirection Direction
        {
            get => (ItemDirection) Enum.Parse(typeof(ItemDirection), m_direction);
            set => m_direction = value.ToString();
        }

        /// <summary>
        /// DateTime is a value type, so a record whose time was never set reports DateTime.MinValue
        /// rather than null.
        /// </summary>
        [Field(Constants.Phone.StartTime)]
        public DateTime StartTime
        {
            get => m_startTime;
            set => m_startTime = value;
        }

        [Field(Constants.Phone.EndTime)]
        public DateTime EndTime
        {
            get => m_endTime;
            set => m_endTime = value;
        }

        [Field(Constants.Phone.Duration)]
        public string Duration
        {
            get => m_duration;
            set => m_duration = value;
        }

        [Field(Constants.Phone.LineName)]
        public string LineName
        {
            get => m_lineName;
            set => m_lineName = value;
        }

        [Field(Constants.Phone.DialName)]
        public string DialName
        {
            get => m_dialName;
            set => m_dialName = value;
        }

        [Field(Constants.Phone.DialNumber)]
        public string DialNumber
        {
            get => m_dialNumber;
            set => m_dialNumber = value;
        }

        [Field(Constants.Phone.CallerName)]
        public string CallerName
        {
            get => m_callerName;
            set => m_callerName = value;
        }

        [Field(Constants.Phone.CallerNumber)]
        public string CallerNumber
        {
            get => m_callerNumber;
            set => m_callerNumber = value;
        }

        [Field(Constants.Phone.CallerAreaCode)]
        public string CallerAreaCode
        {
            get => m_callerAreaCode;
            set => m_callerAreaCode = value;
        }

        [Field(Constants.Phone.CallerLocalNumber)]
        public string CallerLocalNumber
        {
            get => m_callerLocalNumber;
            set => m_callerLocalNumber = value;
        }

        [Field(Constants.Phone.CallerIfBlocked)]
        public string CallerIfBlocked
        {
            get => m_callerIfBlocked;
            set => m_callerIfBlocked = value;
        }

        [Field(Constants.Phone.CallerIfOutOfArea)]
        public string CallerIfOutOfArea
        {
            get => m_callerIfOutOfArea;
            set => m_callerIfOutOfArea = value;
        }

        [Field(Constants.Phone.CallerEntityName)]
        public string CallerEntityName
        {
            get => m_callerEntityName;
            set => m_callerEntityName = value;
        }

        [Field(Constants.Phone.CallerCompanyName)]
        public string CallerCompanyName
        {
            get => m_callerCompanyName;
            set => m_callerCompanyName = value;
        }

        [Field(Constants.Phone.ConnectedName)]
        public string ConnectedName
        {
            get => m_connectedName;
            set => m_connectedName = value;
        }

        [Field(Constants.Phone.ConnectedNumber)]
        public string ConnectedNumber
        {
            get => m_connectedNumber;
            set => m_connectedNumber = value;
        }

        [Field(Constants.Phone.ConnectedAreaCode)]
        public string ConnectedAreaCode
        {
            get => m_connectedAreaCode;
            set => m_connectedAreaCode = value;
        }

        [Field(Constants.Phone.ConnectedLocalNumber)]
        public string ConnectedLocalNumber
        {
            get => m_connectedLocalNumber;
            set => m_connectedLocalNumber = value;
        }

        [Field(Constants.Phone.ConnectedIfBlocked)]
        public string ConnectedIfBlocked
        {
            get => m_connectedIfBlocked;
            set => m_connectedIfBlocked = value;
        }

        [Field(Constants.Phone.ConnectedIfOutOfArea)]
        public string ConnectedIfOutOfArea
        {
            get => m_connectedIfOutOfArea;
            set => m_connectedIfOutOfArea = value;
        }

        [Field(Constants.Phone.ConnectedEntityName)]
        public string ConnectedEntityName
        {
            get => m_connectedEntityName;
            set => m_connectedEntityName = value;
        }

        [Field(Constants.Phone.ConnectedCompanyName)]
        public string ConnectedCompanyName
        {
            get => m_connectedCompanyName;
            set => m_connectedCompanyName = value;
        }

        /// <summary>
        /// Same string round trip as Direction, backed by m_callState.
        /// </summary>
        public CallState CallState
        {
            get => (CallState) Enum.Parse(typeof(CallState), m_callState);
            set => m_callState = value.ToString();
        }

        /// <summary>
        /// Guid.Empty when no recording was set, since Guid cannot be null.
        /// </summary>
        [Field(Constants.Phone.RecordingId)]
        public Guid RecordingId
        {
            get => m_recordingId;
            set => m_recordingId = value;
        }

        [Field(Constants.Phone.CommentId)]
        public Guid CommentId
        {
            get => m_commentId;
            set => m_commentId = value;
        }

        /// <summary>
        /// Stored as the enum's name in m_indexUpdate. It is the one enum value the PhoneUser
        /// constructor leaves unset.
        /// </summary>
        public DBIndexUpdateMethod IndexUpdate
        {
            get => (DBIndexUpdateMethod) Enum.Parse(typeof(DBIndexUpdateMethod), m_indexUpdate);
            set => m_indexUpdate = value.ToString();
        }
    }

    /// <summary>
    /// Serializable pair that keeps an ItemNew next to the Phone it belongs to. Both members are
    /// public fields with no defaults, so either may be null.
    /// </summary>
    [Serializable]
    public class PhoneClientRecord
    {
        public ItemNew ItemNew;
        public Phone Phone;
    }

    /// <summary>
    /// Reduced copy of a call, with a subset of Phone's values under the same column constants plus
    /// comment location data. It does not derive from ObjectBase, so it declares its own Id.
    /// </summary>
    [Serializable]
    [Item]
    public class PhoneIndex
    {
        /// <summary>
        /// As in Phone, the two enum values are stored as strings on annotated fields, and a fresh
        /// instance throws when either property is read before it is set.
        /// </summary>
        [Field(Constants.Phone.CallState)] private string m_callState;
        [Field(Constants.Phone.Direction)] private string m_direction;
        private string m_callerAreaCode;
        private string m_callerLocalNumber;
        private string m_callerName;
        private string m_callerNumber;
        /// <summary>
        /// Paired with m_commentPath through the PhoneIndexItems constants. Nothing in this class
        /// sets them from a Phone.
        /// </summary>
        private Guid m_commentDepotId;
        private string m_commentPath;
        private string m_connectedAreaCode;
        private string m_connectedLocalNumber;
        private string m_connectedNumber;
        private string m_dialName;
        private string m_dialNumber;
        private string m_duration;
        private DateTime m_endTime;
        private Guid m_id;
        private string m_lineName;
        private DateTime m_startTime;

        [Field(Constants.PhoneIndexItems.CommentDepotId)]
        public Guid CommentDepotId
        {
            get => m_commentDepotId;
            set => m_commentDepotId = value;
        }

        [Field(Constants.PhoneIndexItems.CommentPath)]
        public string CommentPath
        {
            get => m_commentPath;
            set => m_commentPath = value;
        }

        /// <summary>
        /// The column name is written as a literal here, not taken from Constants.
        /// </summary>
        [Field("CVid")]
        public Guid Id
        {
            get => m_id;
            set => m_id = value;
        }

        /// <summary>
        /// Uses the same string round trip and the same exceptions on null or unknown text as
        /// Phone.Direction.
        /// </summary>
        public ItemDirection Direction
        {
            get => (ItemDirection) Enum.Parse(typeof(ItemDirection), m_direction);
            set => m_direction = value.ToString();
        }

        [Field(Constants.Phone.StartTime)]
        public DateTime StartTime
        {
            get => m_startTime;
            set => m_startTime = value;
        }

        [Field(Constants.Phone.EndTime)]
        public DateTime EndTime
        {
            get => m_endTime;
            set => m_endTime = value;
        }

        [Field(Constants.Phone.Duration)]
        public string Duration
        {
            get => m_duration;
            set => m_duration = value;
        }

        [Field(Constants.Phone.LineName)]
        public string LineName
        {
            get => m_lineName;
            set => m_lineName = value;
        }

        [Field(Constants.Phone.DialName)]
        public string DialName
        {
            get => m_dialName;
            set => m_dialName = value;
        }

        [Field(Constants.Phone.DialNumber)]
        public string DialNumber
        {
            get => m_dialNumber;
            set => m_dialNumber = value;
        }

        [Field(Constants.Phone.CallerName)]
        public string CallerName
        {
            get => m_callerName;
            set => m_callerName = value;
        }

        [Field(Constants.Phone.CallerNumber)]
        public string CallerNumber
        {
            get => m_callerNumber;
            set => m_callerNumber = value;
        }

        [Field(Constants.Phone.CallerAreaCode)]
        public string CallerAreaCode
        {
            get => m_callerAreaCode;
            set => m_callerAreaCode = value;
        }

        [Field(Constants.Phone.CallerLocalNumber)]
        public string CallerLocalNumber
        {
            get => m_callerLocalNumber;
            set => m_callerLocalNumber = value;
        }

        /// <summary>
        /// Only the connected number and its parts are kept here. The connected name, flags and
        /// company fields of Phone have no counterpart in this class.
        /// </summary>
        [Field(Constants.Phone.ConnectedNumber)]
        public string ConnectedNumber
        {
            get => m_connectedNumber;
            set => m_connectedNumber = value;
        }

        [Field(Constants.Phone.ConnectedAreaCode)]
        public string ConnectedAreaCode
        {
            get => m_connectedAreaCode;
            set => m_connectedAreaCode = value;
        }

        [Field(Constants.Phone.ConnectedLocalNumber)]
        public string ConnectedLocalNumber
        {
            get => m_connectedLocalNumber;
            set => m_connectedLocalNumber = value;
        }

        public CallState CallState
        {
            get => (CallState) Enum.Parse(typeof(CallState), m_callState);
            set => m_callState = value.ToString();
        }
    }

    /// <summary>
    /// Mutable holder that travels with a Phone while it is handled. It adds the parent entity,
    /// related entities, a direction, a temporary location string and upload arguments. Cloning
    /// behavior comes from CloneableItem and is not defined in this class.
    /// </summary>
    [Serializable]
    public class PhoneLong : CloneableItem<PhoneLong>
    {
        /// <summary>
        /// A separate direction held on the wrapper; nothing ties it to Phone.Direction.
        /// </summary>
        private ItemDirection m_direction;
        /// <summary>
        /// Starts null. Nothing here creates it, so callers that use it must assign it first.
        /// </summary>
        private FileUploadArgs m_fileUploadArgs;
        /// <summary>
        /// Not initialized, so it is null until assigned, unlike DialingRules.AreaCodeRules, which
        /// starts as an empty array.
        /// </summary>
        private IList<EntityBase> m_itemEntities;
        private EntityBase m_parentEntity;
        private Phone m_phone;
        /// <summary>
        /// Plain string with no format check. Whatever the caller stores is returned unchanged.
        /// </summary>
        private string m_tempLoc;

        /// <summary>
        /// Returns the held reference itself, so changes made through it are seen by every holder
        /// of the same Phone.
        /// </summary>
        public Phone Phone
        {
            get => m_phone;
            set => m_phone = value;
        }

        public EntityBase ParentEntity
        {
            get => m_parentEntity;
            set => m_parentEntity = value;
        }

        public IList<EntityBase> ItemEntities
        {
            get => m_itemEntities;
            set => m_itemEntities = value;
        }

        public ItemDirection Direction
        {
            get => m_direction;
            set => m_direction = value;
        }

        public string TempLoc
        {
            get => m_tempLoc;
            set => m_tempLoc = value;
        }

        public FileUploadArgs FileUploadArgs
        {
            get => m_fileUploadArgs;
            set => m_fileUploadArgs = value;
        }
    }
}
