// Stand-in for Unity's engine, written for this project (not Unity's code): the built-in components and assets the game uses.
// Nothing is rendered: cameras, lights, renderers and materials only hold their settings.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
	}

	public enum LightType
	{
		Spot, Directional, Point
	}

	public class Light : Behaviour
	{
		public LightType type = LightType.Point;

		public float range = 10;

		public float intensity = 1;
	}

	public class Rigidbody : Component
	{
		public float mass = 1;

		public float drag;

		public float angularDrag = 0.05f;

		public bool useGravity = true;

		internal Vector3 velocity, angularVelocity, force, torque;

		public void AddForce(Vector3 f) => force += f;

		public void AddRelativeForce(Vector3 f) => force += transform.rotation * f;

		public void AddForceAtPosition(Vector3 f, Vector3 position)
		{
			force += f;
			torque += Vector3.Cross(position - transform.position, f);
		}

		public void AddRelativeTorque(Vector3 t) => torque += transform.rotation * t;

		// One physics step: forces and torques (inertia of a unit cube of this mass) integrated, then drag, then the move.
		internal void Step(float dt)
		{
			velocity = (velocity + (force / mass + (useGravity ? new Vector3(0, -9.81f, 0) : Vector3.zero)) * dt) * Math.Max(0, 1 - drag * dt);
			angularVelocity = (angularVelocity + torque / (mass / 6) * dt) * Math.Max(0, 1 - angularDrag * dt);
			force = torque = Vector3.zero;
			transform.position += velocity * dt;
			float speed = Vector3.Distance(angularVelocity, Vector3.zero);
			if (speed > 0)
			{
				transform.rotation = Quaternion.AngleAxis(speed * dt / Mathf.Deg2Rad, angularVelocity) * transform.rotation;
			}
		}
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
	}

	public class GUIText : Behaviour
	{
		public Material material = new Material();
	}

	public class Material : Object
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public static class RenderSettings
	{
		public static Material skybox;
	}

	// An HTTP GET over HttpClient, which honours the http_proxy environment variable.
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

		readonly Task<string> request;

		public WWW(string url) => request = Task.Run(() => client.GetStringAsync(url));

		public bool isDone => request.IsCompleted;

		public string text => request.IsCompletedSuccessfully ? request.Result : string.Empty;
	}

	// Loads what the game ships in Resources/ beside the program, by path without extension: .png as a Texture2D,
	// .mat as a Material, .prefab as a prefab (see Prefab.cs). Null where nothing is there.
	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			if (!loaded.TryGetValue(path, out Object asset))
			{
				string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
				string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
				asset = Path.GetExtension(file) switch
				{
					".png" => new Texture2D(),
					".mat" => new Material(),
					".prefab" => new Prefab(File.ReadAllText(file)),
					_ => null
				};
				if (asset != null)
				{
					asset.name = Path.GetFileName(path);
				}
				loaded[path] = asset;
			}
			return asset;
		}
	}
}
