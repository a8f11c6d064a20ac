// Stand-in for Unity's engine, written for this project (not Unity's code): a prefab asset in the stand-in's own form.
// A .prefab file under Resources/ is JSON: one object with "name", and where needed "tag", "position" ([x, y, z], local),
// "components" ({ "ClassName": { "field": value } }) and "children" (objects of the same form). A field that holds a
// GameObject, a Transform or a component names another object of the prefab. Instantiate builds a fresh tree each time.
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	internal class Prefab : Object
	{
		readonly JsonElement root;

		internal Prefab(string json) => root = JsonDocument.Parse(json).RootElement;

		internal GameObject Build(Vector3 position, Quaternion rotation)
		{
			Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();
			List<(Component, JsonProperty)> fields = new List<(Component, JsonProperty)>();
			GameObject top = Make(root, null, made, fields);
			top.name += "(Clone)";
			top.transform.position = position;
			top.transform.rotation = rotation;
			foreach ((Component component, JsonProperty field) in fields)
			{
				FieldInfo info = component.GetType().GetField(field.Name);
				object value;
				if (typeof(Object).IsAssignableFrom(info.FieldType))
				{
					GameObject named = made[field.Value.GetString()];
					value = info.FieldType == typeof(GameObject) ? named : named.GetComponent(info.FieldType);
				}
				else
				{
					value = field.Value.Deserialize(info.FieldType);
				}
				info.SetValue(component, value);
			}
			return top;
		}

		static GameObject Make(JsonElement description, Transform parent, Dictionary<string, GameObject> made, List<(Component, JsonProperty)> fields)
		{
			GameObject o = new GameObject();
			o.name = description.GetProperty("name").GetString();
			made[o.name] = o;
			o.transform.parent = parent;
			if (description.TryGetProperty("tag", out JsonElement tag))
			{
				o.tag = tag.GetString();
			}
			if (description.TryGetProperty("position", out JsonElement p))
			{
				o.transform.localPosition = new Vector3(p[0].GetSingle(), p[1].GetSingle(), p[2].GetSingle());
			}
			if (description.TryGetProperty("components", out JsonElement components))
			{
				foreach (JsonProperty component in components.EnumerateObject())
				{
					Component added = o.AddComponent(component.Name);
					foreach (JsonProperty field in component.Value.EnumerateObject())
					{
						fields.Add((added, field));
					}
				}
			}
			if (description.TryGetProperty("children", out JsonElement children))
			{
				foreach (JsonElement child in children.EnumerateArray())
				{
					Make(child, o.transform, made, fields);
				}
			}
			return o;
		}
	}
}
