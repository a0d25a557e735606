using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace JohJSON
{
	/// <summary>
	/// A JSON value read and written through System.Text.Json. Reading a missing key gives a node
	/// with null data; writing a value to it adds the key to its parent.
	/// </summary>
	public class JSONNode
	{
		JSONNode _parent;
		string _key;

		public JsonNode data { get; private set; }

		public JSONNode()
		{
		}

		JSONNode(JsonNode pData, JSONNode pParent, string pKey)
		{
			data = pData;
			_parent = pParent;
			_key = pKey;
		}

		/// <summary>
		/// A new node with no value; it is written as null.
		/// </summary>
		public static JSONNode empty
		{
			get { return new JSONNode(); }
		}

		/// <summary>
		/// Empty text gives an empty node, text that is not JSON gives null.
		/// </summary>
		public static JSONNode CreateFromString(string pText)
		{
			if (string.IsNullOrEmpty(pText))
			{
				return new JSONNode();
			}
			try
			{
				return new JSONNode(JsonNode.Parse(pText), null, null);
			}
			catch (JsonException)
			{
				return null;
			}
		}

		public JSONNode this[string pKey]
		{
			get
			{
				JsonNode child = null;
				JsonObject obj = data as JsonObject;
				if (obj != null)
				{
					obj.TryGetPropertyValue(pKey, out child);
				}
				return new JSONNode(child, this, pKey);
			}
			set
			{
				JsonNode child = value == null ? null : value.data;
				Put(pKey, child != null && child.Parent != null ? child.DeepClone() : child);
			}
		}

		public bool PropertyExists(string pKey)
		{
			JsonObject obj = data as JsonObject;
			return obj != null && obj.ContainsKey(pKey);
		}

		public IEnumerable<KeyValuePair<string, JSONNode>> dictionaryValues
		{
			get
			{
				List<KeyValuePair<string, JSONNode>> values = new List<KeyValuePair<string, JSONNode>>();
				JsonObject obj = data as JsonObject;
				if (obj != null)
				{
					foreach (KeyValuePair<string, JsonNode> pair in obj)
					{
						values.Add(new KeyValuePair<string, JSONNode>(pair.Key, new JSONNode(pair.Value, this, pair.Key)));
					}
				}
				return values;
			}
		}

		/// <summary>
		/// A string as it is, any other value as its JSON text, null for no value.
		/// </summary>
		public string asText
		{
			get
			{
				if (data == null) return null;
				return data.GetValueKind() == JsonValueKind.String ? data.GetValue<string>() : data.ToJsonString();
			}
			set { Set(value == null ? null : JsonValue.Create(value)); }
		}

		/// <summary>
		/// 0 when the value is not a number.
		/// </summary>
		public int asInt
		{
			get
			{
				double number;
				return data != null && double.TryParse(asText, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? (int)number : 0;
			}
			set { Set(JsonValue.Create(value)); }
		}

		public bool asBool
		{
			get { return data != null && data.GetValueKind() == JsonValueKind.True; }
			set { Set(JsonValue.Create(value)); }
		}

		void Set(JsonNode pValue)
		{
			data = pValue;
			if (_parent != null)
			{
				_parent.Put(_key, pValue);
			}
		}

		void Put(string pKey, JsonNode pValue)
		{
			if (!(data is JsonObject))
			{
				Set(new JsonObject());
			}
			((JsonObject)data)[pKey] = pValue;
		}

		public override string ToString()
		{
			return data == null ? "null" : data.ToJsonString();
		}
	}
}
