// Stand-in for the JSON library the scripts use: one value of a parsed document.
using System.Collections.Generic;
using System.Text.Json;

namespace SimpleJSON
{
	public class JSONNode
	{
		JsonElement element;

		internal JSONNode(JsonElement element)
		{
			this.element = element;
		}

		/// <summary>
		/// null where the object has no such member.
		/// </summary>
		public JSONNode this[string key]
		{
			get
			{
				JsonElement member;
				return element.ValueKind == JsonValueKind.Object && element.TryGetProperty(key, out member) ? new JSONNode(member) : null;
			}
		}

		public IEnumerable<JSONNode> AsArray
		{
			get
			{
				foreach(JsonElement item in element.EnumerateArray())
					yield return new JSONNode(item);
			}
		}

		public static implicit operator string(JSONNode node)
		{
			if(node == null)
				return null;
			return node.element.ValueKind == JsonValueKind.String ? node.element.GetString() : node.element.GetRawText();
		}
	}
}
