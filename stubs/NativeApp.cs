// Stand-in for the phone app's Java side: the class com.solnonor.iguideapp.NativeBridge whose static
// methods the scene calls through AndroidJavaClass. Its getters answer from a table of settings (a
// method with no entry throws, as a missing Java method would, so the caller's default applies);
// every call is recorded and printed as "native: method(args)".
using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace NativeApp
{
    public class JavaNativeBridge
    {
        public const string ClassName = "com.solnonor.iguideapp.NativeBridge";

        static readonly HashSet<string> voidMethods = new HashSet<string>
        {
            "unityStartupComplete", "setViewLayerCount", "showHotspotContent", "setUnityAnalyticsScreenName"
        };

        readonly Dictionary<string, object> answers;

        public List<string> Calls { get; } = new List<string>();

        public JavaNativeBridge(Dictionary<string, object> answers)
        {
            this.answers = answers;
        }

        /// Reads the answers from a JSON object: strings, numbers and booleans as they are, an
        /// object (the string map) as its JSON text.
        public static JavaNativeBridge FromJson(string json)
        {
            Dictionary<string, object> answers = new Dictionary<string, object>();
            using (JsonDocument document = JsonDocument.Parse(json))
            {
                foreach (JsonProperty property in document.RootElement.EnumerateObject())
                {
                    JsonElement value = property.Value;
                    switch (value.ValueKind)
                    {
                        case JsonValueKind.String: answers[property.Name] = value.GetString(); break;
                        case JsonValueKind.Number: answers[property.Name] = value.GetInt32(); break;
                        case JsonValueKind.True:
                        case JsonValueKind.False: answers[property.Name] = value.GetBoolean(); break;
                        default: answers[property.Name] = value.GetRawText(); break;
                    }
                }
            }
            return new JavaNativeBridge(answers);
        }

        public void Register()
        {
            AndroidJavaClass.Register(ClassName, Call);
        }

        object Call(string method, object[] args)
        {
            string call = method + "(" + string.Join(", ", args) + ")";
            Calls.Add(call);
            Console.WriteLine("native: " + call);
            if (answers.TryGetValue(method, out object answer)) return answer;
            if (voidMethods.Contains(method)) return null;
            throw new Exception("java.lang.NoSuchMethodError: " + method);
        }
    }
}
