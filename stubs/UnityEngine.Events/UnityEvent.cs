// Stand-in for Unity's engine (UnityEngine.Events): the event that a button's taps run.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        internal readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke()
        {
            foreach (var listener in listeners.ToList())
            {
                try { listener(); }
                catch (System.Exception e) { Debug.LogException(e); }
            }
        }
    }
}
