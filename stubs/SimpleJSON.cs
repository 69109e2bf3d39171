// Stand-in for SimpleJSON, a small third-party JSON parser: just the parts the scripts use, built on System.Text.Json.
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;

namespace SimpleJSON
{
    public static class JSON
    {
        public static JSONNode Parse(string aJSON)
        {
            if (string.IsNullOrWhiteSpace(aJSON))
            {
                return null;
            }
            using (JsonDocument doc = JsonDocument.Parse(aJSON))
            {
                return FromElement(doc.RootElement);
            }
        }

        private static JSONNode FromElement(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    JSONClass obj = new JSONClass();
                    foreach (JsonProperty p in e.EnumerateObject())
                    {
                        obj.Set(p.Name, FromElement(p.Value));
                    }
                    return obj;
                case JsonValueKind.String:
                    return new JSONData(e.GetString());
                default:
                    return new JSONData(e.GetRawText());
            }
        }
    }

    public abstract class JSONNode
    {
        public virtual string Value
        {
            get { return string.Empty; }
        }
    }

    public class JSONClass : JSONNode, IEnumerable<KeyValuePair<string, JSONNode>>
    {
        private readonly List<KeyValuePair<string, JSONNode>> m_Items = new List<KeyValuePair<string, JSONNode>>();

        // A repeated key keeps its first position and takes the later node.
        internal void Set(string key, JSONNode node)
        {
            for (int i = 0; i < m_Items.Count; i++)
            {
                if (m_Items[i].Key == key)
                {
                    m_Items[i] = new KeyValuePair<string, JSONNode>(key, node);
                    return;
                }
            }
            m_Items.Add(new KeyValuePair<string, JSONNode>(key, node));
        }

        public IEnumerator<KeyValuePair<string, JSONNode>> GetEnumerator()
        {
            return m_Items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class JSONData : JSONNode
    {
        private readonly string m_Data;

        public JSONData(string aData)
        {
            m_Data = aData;
        }

        public override string Value
        {
            get { return m_Data; }
        }
    }
}
