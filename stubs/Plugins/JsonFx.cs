// Stands in for the JsonFx.Json library (JsonReader, JsonWriter); Newtonsoft.Json does the parsing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace JsonFx.Json
{
	public class JsonWriter
	{
		public static string Serialize(object value)
		{
			return JsonConvert.SerializeObject(value);
		}
	}

	/// <summary>
	/// Objects become Dictionary&lt;string, object&gt; in file order, arrays are typed by their
	/// elements (string[], int[], ...; object[] when mixed), whole numbers are Int32 when they fit.
	/// </summary>
	public class JsonReader
	{
		private readonly string input;

		public JsonReader(string input)
		{
			this.input = input;
		}

		public T Deserialize<T>()
		{
			JsonTextReader reader = new JsonTextReader(new StringReader(input));
			reader.DateParseHandling = DateParseHandling.None;
			return (T)ToObject(JToken.ReadFrom(reader));
		}

		private static object ToObject(JToken token)
		{
			switch (token.Type)
			{
				case JTokenType.Object:
					Dictionary<string, object> members = new Dictionary<string, object>();
					foreach (JProperty property in ((JObject)token).Properties())
					{
						members[property.Name] = ToObject(property.Value);
					}
					return members;
				case JTokenType.Array:
					return ToArray(token.Select(ToObject).ToArray());
				case JTokenType.Integer:
					long number = token.Value<long>();
					if (number >= int.MinValue && number <= int.MaxValue)
					{
						return (int)number;
					}
					return number;
				default:
					return ((JValue)token).Value;
			}
		}

		private static Array ToArray(object[] items)
		{
			Type type = items.Length > 0 && items[0] != null ? items[0].GetType() : typeof(object);
			foreach (object item in items)
			{
				if (item == null || item.GetType() != type)
				{
					type = typeof(object);
					break;
				}
			}
			Array array = Array.CreateInstance(type, items.Length);
			Array.Copy(items, array, items.Length);
			return array;
		}
	}
}
