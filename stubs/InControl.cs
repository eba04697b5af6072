// Stand-in for the InControl input library: action sets whose actions are bound to keys and pad
// controls, and the touch manager's switch. The host says which keys and controls are held (Hold).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace InControl
{
    public enum Key { UpArrow, DownArrow, LeftArrow, RightArrow, LeftControl, LeftCommand, Space, Escape }

    public enum InputControlType { LeftStickLeft, LeftStickRight, LeftStickUp, LeftStickDown, DPadLeft, DPadRight, DPadUp, DPadDown, Action1, Action2 }

    public class PlayerActionSet
    {
        readonly List<PlayerAction> actions = new List<PlayerAction>();

        protected PlayerAction CreatePlayerAction(string name)
        {
            PlayerAction action = new PlayerAction();
            actions.Add(action);
            return action;
        }

        public void Destroy()
        {
            foreach (PlayerAction action in actions) action.bindings.Clear();
        }
    }

    public class PlayerAction
    {
        // For each held key or control, the frame on which it went down.
        static readonly Dictionary<string, int> held = new Dictionary<string, int>();
        internal readonly List<string> bindings = new List<string>();

        /// <summary>The host's input: a key or control (by its name) goes down from the next frame on, or up.</summary>
        public static void Hold(string control, bool down)
        {
            if (!down) held.Remove(control);
            else if (!held.ContainsKey(control)) held[control] = Time.frameCount + 1;
        }

        internal static void ReleaseAll() { held.Clear(); }

        public void AddDefaultBinding(Key key) { bindings.Add(key.ToString()); }
        public void AddDefaultBinding(InputControlType control) { bindings.Add(control.ToString()); }

        public bool IsPressed { get { return bindings.Any(held.ContainsKey); } }
        public bool WasPressed { get { return bindings.Any(b => held.TryGetValue(b, out int frame) && frame == Time.frameCount); } }
    }

    public class TouchManager : MonoBehaviour
    {
        public bool controlsEnabled;
    }
}
