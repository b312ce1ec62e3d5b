// Stand-in for the Unity engine, which can't run here: the built-in components, UI, navigation and
// web requests that the scripts call. No renderer, sound device, physics or navigation mesh.
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace UnityEngine
{
    public class Camera : Component
    {
        // A vertical field of view of 60 degrees.
        public Ray ScreenPointToRay(Vector3 pos)
        {
            float tan = (float)Math.Tan(Math.PI / 6), aspect = (float)Screen.width / Screen.height;
            var direction = new Vector3((pos.x / Screen.width * 2 - 1) * tan * aspect, (pos.y / Screen.height * 2 - 1) * tan, 1);
            return new Ray(transform.position, transform.rotation * direction);
        }
    }

    public class Animator : Component
    {
        [NonSerialized] public Dictionary<string, int> parameters = new Dictionary<string, int>();

        public void SetInteger(string name, int value)
        {
            parameters[name] = value;
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        // No sound device here: the clip is named on standard output.
        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine(name + " plays " + clip.name);
        }
    }

    public enum ForceMode { Acceleration }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        public void AddForce(Vector3 force, ForceMode mode)
        {
            velocity += force * Time.deltaTime;
        }

        internal override void Tick()
        {
            transform.position += velocity * Time.deltaTime;
        }
    }

    // No collision detection: the host delivers OnTriggerEnter and OnCollisionEnter.
    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class Collision
    {
        public GameObject gameObject { get; }
        public Collider collider { get { return gameObject.GetComponent<Collider>(); } }
        public Transform transform { get { return gameObject.transform; } }

        public Collision(GameObject other)
        {
            gameObject = other;
        }
    }

    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value)
        {
            fields.Add(new KeyValuePair<string, string>(fieldName, value));
        }
    }

    // A real HTTP request, finished in the constructor; HttpClient honours http_proxy.
    public class WWW
    {
        public string text { get; }

        public WWW(string url) : this(url, null) { }

        public WWW(string url, WWWForm form)
        {
            using (var client = new HttpClient())
            {
                var reply = form == null ? client.GetAsync(url).Result : client.PostAsync(url, new FormUrlEncodedContent(form.fields)).Result;
                text = reply.Content.ReadAsStringAsync().Result;
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public float fillAmount = 1f;
    }

    public class Button : Component
    {
        public bool interactable = true;
    }

    public class Text : Component
    {
        public string text = "";
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.Component
    {
        public string text = "";
    }

    public class TMP_InputField : UnityEngine.Component
    {
        public string text = "";
    }
}

namespace UnityEngine.AI
{
    // No navigation mesh: the agent walks straight to its destination.
    public class NavMeshAgent : Component
    {
        public float speed = 3.5f;
        public bool isStopped;
        public Vector3 destination;
        bool hasPath;

        public void SetDestination(Vector3 target)
        {
            destination = target;
            hasPath = true;
        }

        internal override void Tick()
        {
            var way = destination - transform.position;
            float step = speed * Time.deltaTime;
            if (hasPath && !isStopped)
                transform.position = way.magnitude <= step ? destination : transform.position + way.normalized * step;
        }
    }
}

namespace UnityEngine.Networking
{
    // Webtest's using names this namespace; no script calls anything in it.
    internal static class Namespace { }
}
