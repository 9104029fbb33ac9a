// Stand-in for Unity's engine (UnityEngine.AI): an agent walks straight at its destination on
// flat ground; there is no navigation mesh.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        Vector3? destination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        internal void Move(float deltaTime)
        {
            if (destination == null) return;
            Vector3 toGo = destination.Value - transform.position;
            toGo.y = 0;
            float step = speed * deltaTime;
            if (toGo.magnitude <= step) transform.position = new Vector3(destination.Value.x, transform.position.y, destination.Value.z);
            else if (step > 0)
            {
                transform.forward = toGo;
                transform.position = transform.position + toGo / toGo.magnitude * step;
            }
        }
    }
}
