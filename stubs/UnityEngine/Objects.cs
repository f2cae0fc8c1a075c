// A plain stand-in for the Unity engine: objects, components, sound and animation, with only the
// members that the scripts in src/ call. Each play is printed as it happens.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class GameObject : Object
    {
        public readonly List<Component> components = new List<Component>();

        // A new object belongs to the scene that is loaded now.
        public GameObject(string name)
        {
            this.name = name;
            Engine.Objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
                if (component is T found)
                    return found;
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();
        public AudioSource audio => gameObject.GetComponent<AudioSource>();
        public Animation animation => gameObject.GetComponent<Animation>();

        // The state that the start's "show" prints; null for a component with none to show.
        public override string ToString() => null;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public class Camera : Behaviour
    {
        public override string ToString() => enabled ? "camera on" : "camera off";
    }

    public struct Vector3
    {
        public float x, y, z;
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
    }

    public class Rigidbody : Component
    {
        public Vector3 centerOfMass;
    }

    public class Collider : Component
    {
    }

    public class WheelCollider : Collider
    {
        public float steerAngle, motorTorque, brakeTorque;

        public override string ToString() => $"steer {steerAngle} motor {motorTorque} brake {brakeTorque}";
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
            System.Console.WriteLine(gameObject.name + ": sound plays");
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            System.Console.WriteLine(gameObject.name + ": sound plays once " + clip.name);
        }

        public override string ToString() => isPlaying ? "sound playing" : "sound stopped";
    }

    public class AnimationClip : Object
    {
    }

    public class Animation : Behaviour
    {
        string playing;

        // A clip that is playing already goes on, not from its start.
        public void Play(string clip)
        {
            System.Console.WriteLine(gameObject.name + (clip == playing ? ": animation keeps " : ": animation plays ") + clip);
            playing = clip;
        }

        public override string ToString() => "animation " + playing;
    }
}
