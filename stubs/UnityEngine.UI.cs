// Stand-in for the Unity engine's UI, events and navigation (UnityEngine.UI, UnityEngine.Events,
// UnityEngine.AI): the members that the scripts in src/ call.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent<T0>
    {
        private readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            listeners.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in listeners.ToArray()) call(arg0);
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Text : Behaviour
    {
        public string text = string.Empty;
        public Color color = Color.white;
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1f;
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Button : Behaviour { }

    public class Slider : Behaviour
    {
        public class SliderEvent : UnityEvent<float> { }

        public SliderEvent onValueChanged = new SliderEvent();
        private float current;

        /// <summary>Setting a new value calls the listeners.</summary>
        public float value
        {
            get { return current; }
            set
            {
                if (current == value) return;
                current = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        private Vector3 target;
        private bool moving;

        public Vector3 destination
        {
            get { return target; }
            set
            {
                target = value;
                moving = true;
            }
        }

        public void Stop()
        {
            moving = false;
        }

        /// <summary>Each frame the agent walks straight toward its destination until stopped.</summary>
        private void Update()
        {
            if (!moving) return;
            Vector3 p = transform.position;
            float left = Vector3.Distance(p, target);
            float step = speed * Time.deltaTime;
            if (left <= step)
            {
                transform.position = target;
                return;
            }
            float k = step / left;
            transform.position = new Vector3(p.x + (target.x - p.x) * k, p.y + (target.y - p.y) * k, p.z + (target.z - p.z) * k);
        }
    }
}
