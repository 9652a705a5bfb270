using System;
using System.ComponentModel;

namespace PELDEBEX.ServerCluster.Common
{
    /// <summary>
    /// Marks a class as a stored record; TableName is null when no table is named.
    /// </summary>
    [Serializable]
    [AttributeUsage(AttributeTargets.Class)]
    public class ItemAttribute : Attribute
    {
        public ItemAttribute()
        {
        }

        public ItemAttribute(string tableName)
        {
            TableName = tableName;
        }

        public string TableName
        {
            get;
        }
    }

    /// <summary>
    /// The name a field or property is stored under.
    /// </summary>
    [Serializable]
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class FieldAttribute : Attribute
    {
        public FieldAttribute(string name)
        {
            Name = name;
        }

        public string Name
        {
            get;
        }
    }

    /// <summary>
    /// Values are stored by member name, so renaming a member breaks stored records.
    /// </summary>
    public enum ItemDirection
    {
        [Description("Unknown")]
        Unknown = 0,
        [Description("Inbound")]
        Inbound = 1,
        [Description("Outbound")]
        Outbound = 2
    }

    /// <summary>
    /// Values are stored by member name, so renaming a member breaks stored records.
    /// </summary>
    public enum DBIndexUpdateMethod
    {
        [Description("None")]
        None = 0,
        [Description("Add")]
        Add = 1,
        [Description("Update")]
        Update = 2,
        [Description("Remove")]
        Remove = 3
    }

    /// <summary>
    /// Identity and version shared by stored records.
    /// </summary>
    [Serializable]
    public abstract class ObjectBase<T>
    {
        public Guid Id
        {
            get;
            set;
        }

        public DateTime Timestamp
        {
            get;
            set;
        }

        public int Version
        {
            get;
            set;
        }

        public bool IsRemoved
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Clone gives a member-wise copy: reference-typed members are shared with the original.
    /// </summary>
    [Serializable]
    public abstract class CloneableItem<T> where T : CloneableItem<T>
    {
        public T Clone()
        {
            return (T) MemberwiseClone();
        }
    }

    public interface IIndexItem
    {
    }

    [Serializable]
    public class ItemNew
    {
    }

    [Serializable]
    public class EntityBase
    {
    }

    [Serializable]
    public class FileUploadArgs
    {
    }
}
