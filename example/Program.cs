/*
 * Builds a phone record from a caller-side PhoneUser, then uses reflection to print its table
 * name, its identity and each member that carries a storage name. It then derives a country
 * calling code from DialingRules and clones a PhoneLong upload wrapper that holds the same record.
 */
using System;
using System.Reflection;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Phone;

namespace Security.Example
{
    public static class Program
    {
        public static void Main()
        {
            var user = new PhoneUser
            {
                Id = Guid.NewGuid(), Version = 3, Timestamp = DateTime.UtcNow,
                Direction = ItemDirection.Inbound, CallState = CallState.Answered,
                StartTime = new DateTime(2026, 12, 13, 9, 0, 0), EndTime = new DateTime(2026, 12, 13, 9, 4, 30),
                Duration = "00:04:30", LineName = "Front desk", CallerName = "Ann Lee", CallerNumber = "2125551234",
                ConnectedName = "Bob Ray", ConnectedNumber = "100"
            };
            var phone = new Phone(user);

            // Phone is tagged with the table name "Phone"; on a type without ItemAttribute this
            // returns null, and reading TableName would throw.
            var table = typeof(Phone).GetCustomAttribute<ItemAttribute>().TableName;
            Console.WriteLine($"{table} {phone.Id} version {phone.Version}");
            // NonPublic is included because stored values, such as enum members, are kept in
            // private fields tagged with a storage name.
            var members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
            foreach (var field in typeof(Phone).GetFields(members))
            {
                // A field without FieldAttribute gives null here and is skipped, so untagged
                // fields are not printed.
                var name = field.GetCustomAttribute<FieldAttribute>()?.Name;
                if (name != null)
                    Console.WriteLine($"  {name} = {field.GetValue(phone)}");
            }
            // GetProperties() returns only public properties, so a tagged private property would
            // not be listed.
            foreach (var property in typeof(Phone).GetProperties())
            {
                var name = property.GetCustomAttribute<FieldAttribute>()?.Name;
                if (name != null)
                    Console.WriteLine($"  {name} = {property.GetValue(phone)}");
            }

            var rules = new DialingRules { Country = "United Kingdom", AreaCode = "20" };
            Console.WriteLine($"{rules.Country} calling code: +{rules.CountryCode}");

            var upload = new PhoneLong { Phone = phone, Direction = phone.Direction, TempLoc = "/tmp/call.wav" };
            var copy = upload.Clone();
            Console.WriteLine($"Cloned upload: {copy.TempLoc}, {copy.Direction}, same call: {copy.Phone == phone}");
        }
    }
}
