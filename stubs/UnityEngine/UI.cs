// Stand-in for the Unity engine's UI module: the components the game's scripts use, and a button's click event.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) => calls.Add(call);
        public void Invoke() => calls.ForEach(call => call());
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class RawImage : Component { }

    public class Button : Component
    {
        public readonly UnityEvent onClick = new UnityEvent();
    }
}
