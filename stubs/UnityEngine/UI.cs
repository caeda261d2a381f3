// Stand-in for the engine's UI (UnityEngine.UI Image, Text, RawImage) and events
// (UnityEngine.Events). Nothing is drawn: at the end of each frame the engine prints each text
// that became visible or changed while visible, and keeps it in Text.Shown.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public partial class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public partial class Image : Graphic
    {
        public float fillAmount = 1f;
    }

    public partial class RawImage : Graphic
    {
        public Texture texture;
    }

    public partial class Text : Graphic
    {
        public static readonly List<string> Shown = new List<string>();
        static List<Text> visible = new List<Text>();
        public string text;
        [NonSerialized] string showing;

        internal static void ShowChanges()
        {
            List<Text> live = Engine.Live<Text>();
            foreach (Text t in visible) if (!live.Contains(t)) t.showing = null;
            visible = live;
            foreach (Text t in live)
            {
                string now = t.enabled ? t.text : null;
                if (now == t.showing) continue;
                t.showing = now;
                if (string.IsNullOrEmpty(now)) continue;
                Shown.Add(now);
                Console.WriteLine("[text] " + t.name + ": " + now);
            }
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);

    /// <summary>Listeners added at run time, called in order by Invoke.</summary>
    [Serializable]
    public abstract partial class UnityEvent<T0>
    {
        [NonSerialized] readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) { listeners.Add(call); }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in listeners.ToArray()) call(arg0);
        }
    }
}
