/*
 * Checks, mostly by reflection, how phone records map to storage. PhoneUser values carry over to
 * Phone, and enum properties persist as their member names in tagged fields. Table and field names
 * come from ItemAttribute and FieldAttribute, and each storage name on PhoneUser appears among the
 * published constants. The tests also cover country code lookup and PhoneLong cloning; MappedField
 * is shared by the enum test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Phone;
using Xunit;

namespace Security.Tests
{
    public class PhoneTests
    {
        const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// Single fails the test when no field, or more than one, carries the name, so each storage
        /// name must map to exactly one field.
        /// </summary>
        static FieldInfo MappedField(Type type, string name) =>
            type.GetFields(Members).Single(f => f.GetCustomAttribute<FieldAttribute>()?.Name == name);

        [Fact]
        public void PhoneFromUserCarriesValuesIdentityAndVersion()
        {
            var user = new PhoneUser
            {
                Id = Guid.NewGuid(), Timestamp = new DateTime(2026, 3, 4), Version = 7, IsRemoved = true,
                Direction = ItemDirection.Inbound, CallState = CallState.Answered,
                StartTime = new DateTime(2026, 3, 4, 9, 0, 0), EndTime = new DateTime(2026, 3, 4, 9, 5, 0),
                Duration = "00:05:00", LineName = "Line 1", DialName = "Desk", DialNumber = "100",
                CallerName = "Ann", CallerNumber = "5551234", CallerAreaCode = "212", CallerLocalNumber = "1234",
                CallerIfBlocked = "no", CallerIfOutOfArea = "no", CallerEntityName = "Ann E", CallerCompanyName = "Acme",
                ConnectedName = "Bob", ConnectedNumber = "5559876", ConnectedAreaCode = "646",
                ConnectedLocalNumber = "9876", ConnectedIfBlocked = "yes", ConnectedIfOutOfArea = "yes",
                ConnectedEntityName = "Bob E", ConnectedCompanyName = "Initech",
                RecordingId = Guid.NewGuid(), CommentId = Guid.NewGuid()
            };

            var phone = new Phone(user);

            // Properties are matched by name, and PhoneUser properties that Phone lacks are
            // skipped, so only shared ones are compared.
            foreach (var property in typeof(PhoneUser).GetProperties())
            {
                var copied = typeof(Phone).GetProperty(property.Name);
                if (copied != null)
                    Assert.Equal(property.GetValue(user), copied.GetValue(phone));
            }
            // A user with only Direction set must make the constructor throw
            // ArgumentNullException; the enum test shows that reading an unset enum property
            // throws the same exception.
            Assert.Throws<ArgumentNullException>(() => new Phone(new PhoneUser { Direction = ItemDirection.Outbound }));
        }

        [Theory]
        [InlineData(typeof(Phone), nameof(Phone.Direction), Constants.Phone.Direction, ItemDirection.Outbound)]
        [InlineData(typeof(Phone), nameof(Phone.CallState), Constants.Phone.CallState, CallState.NoAnswer)]
        [InlineData(typeof(Phone), nameof(Phone.IndexUpdate), Constants.Phone.IndexUpdate, DBIndexUpdateMethod.Remove)]
        [InlineData(typeof(PhoneIndex), nameof(PhoneIndex.Direction), Constants.Phone.Direction, ItemDirection.Inbound)]
        [InlineData(typeof(PhoneIndex), nameof(PhoneIndex.CallState), Constants.Phone.CallState, CallState.Voicemail)]
        [InlineData(typeof(PhoneUser), nameof(PhoneUser.Direction), Constants.Phone.Direction, ItemDirection.Outbound)]
        [InlineData(typeof(PhoneUser), nameof(PhoneUser.CallState), Constants.Phone.CallState, CallState.Busy)]
        [InlineData(typeof(PhoneUser), nameof(PhoneUser.ItemNewDirection), Constants.PhoneUser.ItemNewDirection, ItemDirection.Inbound)]
        public void EnumIsStoredAsMemberNameAndReadBack(Type type, string property, string field, object value)
        {
            // Each row gives the record type, its enum property, the constant that names its
            // storage field, and a value to write.
            var record = Activator.CreateInstance(type);
            var enumProperty = type.GetProperty(property);
            var stored = MappedField(type, field);

            // Reflection wraps getter exceptions in TargetInvocationException, so the cause is
            // checked on InnerException: a fresh record holds no stored name, and reading it
            // throws ArgumentNullException.
            var unset = Assert.Throws<TargetInvocationException>(() => enumProperty.GetValue(record));
            Assert.IsType<ArgumentNullException>(unset.InnerException);

            enumProperty.SetValue(record, value);
            // Writing Outbound, for example, must leave the string "Outbound" in the field, and
            // reading it back must return Outbound.
            Assert.Equal(value.ToString(), stored.GetValue(record));
            Assert.Equal(value, enumProperty.GetValue(record));

            // A stored name that matches no enum member makes the getter throw ArgumentException
            // instead of returning a default.
            stored.SetValue(record, "Sideways");
            var unknown = Assert.Throws<TargetInvocationException>(() => enumProperty.GetValue(record));
            Assert.IsType<ArgumentException>(unknown.InnerException);
        }

        [Fact]
        public void StorageNamesAreReadThroughReflection()
        {
            Assert.Equal("Phone", typeof(Phone).GetCustomAttribute<ItemAttribute>().TableName);
            Assert.Null(typeof(PhoneIndex).GetCustomAttribute<ItemAttribute>().TableName);
            Assert.Null(typeof(PhoneUser).GetCustomAttribute<ItemAttribute>().TableName);
            Assert.Equal("CVstartTime", typeof(Phone).GetProperty(nameof(Phone.StartTime)).GetCustomAttribute<FieldAttribute>().Name);
            Assert.Equal("CVid", typeof(PhoneIndex).GetProperty(nameof(PhoneIndex.Id)).GetCustomAttribute<FieldAttribute>().Name);

            // GetFields() returns the public fields, and GetValue(null) reads them as statics; the
            // cast requires every constant to be a string.
            var constants = typeof(Constants.Phone).GetFields().Concat(typeof(Constants.PhoneUser).GetFields())
                .Select(f => (string) f.GetValue(null));
            var userNames = typeof(PhoneUser).GetFields(Members).Cast<MemberInfo>().Concat(typeof(PhoneUser).GetProperties())
                .Select(m => m.GetCustomAttribute<FieldAttribute>()?.Name).Where(n => n != null).ToList();
            // The count catches a storage name added to or dropped from PhoneUser; Except then
            // requires each name to appear among the Phone or PhoneUser constants.
            Assert.Equal(30, userNames.Count);
            Assert.Empty(userNames.Except(constants));
        }

        [Fact]
        public void CountryCodeComesFromCountry()
        {
            Assert.Equal("1", new DialingRules { Country = "United States" }.CountryCode);
            Assert.Equal("44", new DialingRules { Country = "United Kingdom" }.CountryCode);
            // An unlisted country throws KeyNotFoundException and a null Country throws
            // ArgumentNullException, as a dictionary keyed by country would; AreaCodeRules starts
            // empty, not null.
            Assert.Throws<KeyNotFoundException>(() => new DialingRules { Country = "Atlantis" }.CountryCode);
            Assert.Throws<ArgumentNullException>(() => new DialingRules().CountryCode);
            Assert.Empty(new DialingRules().AreaCodeRules);
        }

        [Fact]
        public void CloneGivesAnotherPhoneLongWithTheSameValues()
        {
            var upload = new PhoneLong
            {
                Phone = new Phone(), ParentEntity = new EntityBase(), ItemEntities = new List<EntityBase>(),
                Direction = ItemDirection.Outbound, TempLoc = "/tmp/call.wav", FileUploadArgs = new FileUploadArgs()
            };

            var clone = upload.Clone();

            Assert.NotSame(upload, clone);
            // EntityBase and FileUploadArgs declare no Equals, so their checks pass only when the
            // clone holds the same instances, as a member-wise copy does.
            foreach (var property in typeof(PhoneLong).GetProperties())
                Assert.Equal(property.GetValue(upload), property.GetValue(clone));
        }
    }
}
