// Stand-in for the Unity engine's UI and event system (UnityEngine.UI, UnityEngine.EventSystems):
// Text, Image, Button and the current selection. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour { }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        float fadeFrom = 1f, fadeTo = 1f, fadeStart, fadeSeconds;

        // The alpha that CrossFadeAlpha is fading, read at the present time.
        public float crossFadeAlpha
        {
            get
            {
                float now = Time.timeSinceLevelLoad;
                if (fadeSeconds <= 0f || now >= fadeStart + fadeSeconds) return fadeTo;
                return fadeFrom + (fadeTo - fadeFrom) * (now - fadeStart) / fadeSeconds;
            }
        }

        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            fadeFrom = crossFadeAlpha;
            fadeTo = alpha;
            fadeStart = Time.timeSinceLevelLoad;
            fadeSeconds = duration;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current;
        public GameObject currentSelectedGameObject;

        void Awake() { current = this; }

        public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }
    }
}
