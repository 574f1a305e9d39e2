// Replacement for LitJson (plug-in), handing on to Newtonsoft.Json: JsonData, a JSON value the game reads, changes and writes back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LitJson
{
    public class JsonData : IDictionary
    {
        // The value this JsonData stands for; null until a fresh JsonData is first filled.
        private JToken token;

        public JsonData()
        {
        }

        private JsonData(JToken token)
        {
            this.token = token;
        }

        // As LitJson, a JSON null comes out as a null JsonData.
        internal static JsonData Wrap(JToken token)
        {
            return token.Type == JTokenType.Null ? null : new JsonData(token);
        }

        public static implicit operator JsonData(int value) { return new JsonData(new JValue(value)); }
        public static implicit operator JsonData(bool value) { return new JsonData(new JValue(value)); }
        public static implicit operator JsonData(string value) { return new JsonData(new JValue(value)); }

        // A fresh JsonData becomes an object when a key is first set.
        private JObject AsObject
        {
            get
            {
                if (token == null)
                {
                    token = new JObject();
                }
                return (JObject)token;
            }
        }

        // As LitJson: a missing key throws, a key holding null gives null.
        public JsonData this[string key]
        {
            get
            {
                JToken child;
                if (!AsObject.TryGetValue(key, out child))
                {
                    throw new KeyNotFoundException("The key '" + key + "' is not in this JsonData");
                }
                return Wrap(child);
            }
            set
            {
                AsObject[key] = value == null || value.token == null ? JValue.CreateNull() : value.token;
            }
        }

        public string ToJson()
        {
            return token == null ? string.Empty : token.ToString(Formatting.None);
        }

        // A scalar gives its text (a string without quotes, True/False, the number); an object or array its JSON.
        public override string ToString()
        {
            JValue value = token as JValue;
            if (value != null && value.Value != null)
            {
                return Convert.ToString(value.Value, CultureInfo.InvariantCulture);
            }
            return ToJson();
        }

        // The game only asks whether a key is there: ((IDictionary)data).Contains("message").
        bool IDictionary.Contains(object key)
        {
            JObject obj = token as JObject;
            return obj != null && obj.ContainsKey((string)key);
        }

        object IDictionary.this[object key]
        {
            get { return this[(string)key]; }
            set { this[(string)key] = (JsonData)value; }
        }

        // The rest of IDictionary is not used by the game.
        bool IDictionary.IsFixedSize { get { return false; } }
        bool IDictionary.IsReadOnly { get { return false; } }
        ICollection IDictionary.Keys { get { throw new NotSupportedException(); } }
        ICollection IDictionary.Values { get { throw new NotSupportedException(); } }
        int ICollection.Count { get { throw new NotSupportedException(); } }
        bool ICollection.IsSynchronized { get { return false; } }
        object ICollection.SyncRoot { get { return this; } }
        void IDictionary.Add(object key, object value) { throw new NotSupportedException(); }
        void IDictionary.Clear() { throw new NotSupportedException(); }
        void IDictionary.Remove(object key) { throw new NotSupportedException(); }
        IDictionaryEnumerator IDictionary.GetEnumerator() { throw new NotSupportedException(); }
        IEnumerator IEnumerable.GetEnumerator() { throw new NotSupportedException(); }
        void ICollection.CopyTo(Array array, int index) { throw new NotSupportedException(); }
    }
}
