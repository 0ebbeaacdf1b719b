// Stand-in for Firebase Remote Config (Firebase.RemoteConfig): keeps the defaults the game sets and
// answers with them. A fetch needs the network and fails, as on a device without one, so there is
// never a fetched value to activate.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;

namespace Firebase.RemoteConfig
{
    /// <summary>Where a value comes from: StaticValue when the key has no default and no fetched value.</summary>
    public enum ValueSource { StaticValue = 0, RemoteValue = 1, DefaultValue = 2 }

    public struct ConfigValue
    {
        private readonly object value;

        internal ConfigValue(object value, ValueSource source)
        {
            this.value = value;
            Source = source;
        }

        public ValueSource Source { get; }
        public string StringValue => value == null ? "" : Convert.ToString(value, CultureInfo.InvariantCulture);
        public bool BooleanValue => value is bool b ? b : StringValue == "true" || StringValue == "1";
        public double DoubleValue => double.TryParse(StringValue, NumberStyles.Float, CultureInfo.InvariantCulture, out double d) ? d : 0.0;
        public long LongValue => long.TryParse(StringValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out long l) ? l : (long)DoubleValue;
    }

    public sealed class FirebaseRemoteConfig
    {
        private static FirebaseRemoteConfig defaultInstance;
        private readonly Dictionary<string, object> defaults = new Dictionary<string, object>();

        public static FirebaseRemoteConfig DefaultInstance => defaultInstance ?? (defaultInstance = new FirebaseRemoteConfig());

        public Task SetDefaultsAsync(IDictionary<string, object> defaults)
        {
            foreach (KeyValuePair<string, object> pair in defaults)
                this.defaults[pair.Key] = pair.Value;
            return Task.CompletedTask;
        }

        public Task FetchAsync() => Task.FromException(new InvalidOperationException("Remote config fetch failed: the device is offline."));

        /// <summary>True when fetched values were activated; nothing is ever fetched here.</summary>
        public Task<bool> ActivateAsync() => Task.FromResult(false);

        public ConfigValue GetValue(string key) =>
            key != null && defaults.TryGetValue(key, out object value) ? new ConfigValue(value, ValueSource.DefaultValue) : new ConfigValue(null, ValueSource.StaticValue);
    }
}
