// Stand-in for the Unity engine's modules (part of the engine, which is not rebuilt): plain sphere
// physics, the camera, straight-line navigation, animation state, audio as a device that keeps its
// volumes and sounds nothing, and the UI's Image and Text.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	/// <summary>A sphere: a centre offset from its transform, and a radius.</summary>
	public class Collider : Component {
		public Vector3 center;
		public float radius = 0.5f;
	}

	public static class Physics {
		/// <summary>The nearest active collider that the ray meets within the distance; one that holds the origin is not met.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity) {
			hitInfo = default;
			float best = maxDistance;
			foreach (Collider c in Engine.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Collider>()) {
				Vector3 oc = ray.origin - (c.transform.position + c.transform.rotation * c.center);
				float far = oc.sqrMagnitude - c.radius * c.radius, b = Vector3.Dot(oc, ray.direction), disc = b * b - far;
				if (far <= 0 || disc < 0) continue;
				float t = -b - MathF.Sqrt(disc);
				if (t < 0 || t > best) continue;
				best = t;
				hitInfo = new RaycastHit { collider = c, distance = t, point = ray.origin + ray.direction * t };
			}
			return hitInfo.collider != null;
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity) {
			return Raycast(new Ray(origin, direction), out hitInfo, maxDistance);
		}
	}

	public class Camera : Behaviour {
		const float Width = 800, Height = 480;
		public float fieldOfView = 60;
		/// <summary>The enabled camera tagged MainCamera.</summary>
		public static Camera main {
			get { return Engine.scene.Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}
		public Vector3 ScreenToViewportPoint(Vector3 position) { return new Vector3(position.x / Width, position.y / Height, position.z); }
		public Ray ViewportPointToRay(Vector3 position) {
			float h = MathF.Tan(fieldOfView * MathF.PI / 360f);
			Vector3 d = transform.forward + transform.right * ((position.x - 0.5f) * 2 * h * Width / Height) + transform.up * ((position.y - 0.5f) * 2 * h);
			return new Ray(transform.position, d);
		}
	}

	public enum ForceMode { Acceleration }

	/// <summary>Moves and turns its transform on the fixed step under the forces added since the last one.</summary>
	public class Rigidbody : Component {
		public bool useGravity = true;
		public float drag, angularDrag = 0.05f;
		Vector3 velocity, angularVelocity, force, torque;
		public void AddForce(Vector3 force, ForceMode mode) { this.force += force; }
		public void AddTorque(Vector3 torque, ForceMode mode) { this.torque += torque; }
		internal void Simulate(float dt) {
			velocity = (velocity + (force + (useGravity ? new Vector3(0, -9.81f, 0) : Vector3.zero)) * dt) * Math.Max(0, 1 - drag * dt);
			angularVelocity = (angularVelocity + torque * dt) * Math.Max(0, 1 - angularDrag * dt);
			force = torque = Vector3.zero;
			transform.position += velocity * dt;
			if (angularVelocity.sqrMagnitude > 0) transform.rotation = Quaternion.AngleAxis(angularVelocity.magnitude * dt * 180f / MathF.PI, angularVelocity) * transform.rotation;
		}
	}

	/// <summary>A plain stand-in for the navigation mesh: walks straight to the destination along the ground.</summary>
	public class NavMeshAgent : Behaviour {
		public Vector3 destination;
		public float speed = 3.5f;
		bool stopped;
		Vector3 Way { get { Vector3 d = destination - transform.position; d.y = 0; return d; } }
		public float remainingDistance { get { return Way.magnitude; } }
		public void Stop(bool stopUpdates) { stopped = true; }
		public void Resume() { stopped = false; }
		internal void Move(float dt) {
			Vector3 way = Way;
			float left = way.magnitude;
			if (stopped || speed <= 0 || left < 1e-4f) return;
			transform.position += way / left * Math.Min(speed * dt, left);
			transform.rotation = Quaternion.LookRotation(way, Vector3.up);
		}
	}

	public class AnimationClip : Object { }

	public class AnimationState {
		public string name;
		public float speed = 1;
	}

	public class Animation : Behaviour {
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;
		public void AddClip(AnimationClip clip, string newName) { states[newName] = new AnimationState { name = newName }; }
		public AnimationState this[string name] { get { return states.TryGetValue(name, out AnimationState s) ? s : null; } }
		public bool Play(string animation) {
			if (!states.ContainsKey(animation)) { Debug.Log("The animation state " + animation + " could not be played because it couldn't be found!"); return false; }
			playing = animation;
			return true;
		}
		public void CrossFade(string animation) { Play(animation); }
		public bool IsPlaying(string name) { return playing == name; }
		internal override void Fresh() {
			base.Fresh();
			states = states.ToDictionary(s => s.Key, s => new AnimationState { name = s.Value.name, speed = s.Value.speed });
		}
	}

	public class Animator : Behaviour {
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out bool b) && b; }
		internal override void Fresh() { base.Fresh(); bools = new Dictionary<string, bool>(bools); }
	}

	public class AudioClip : Object { }

	/// <summary>Audio is a device: volumes are kept and the clips played are listed in Engine.Played; nothing sounds.</summary>
	public class AudioSource : Behaviour {
		public float volume = 1;
		public void PlayOneShot(AudioClip clip) { Engine.Played.Add(clip); }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Engine.Played.Add(clip); }
	}

	public class AudioListener : Behaviour {
		public static float volume = 1;
	}
}

namespace UnityEngine.UI {
	public class Image : MonoBehaviour {
		public float fillAmount = 1;
		public Color color = Color.white;
	}

	public class Text : MonoBehaviour {
		public string text = "";
		public Color color = Color.white;
	}
}
