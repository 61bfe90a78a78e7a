// Stand-in of Unity's physics components: Unity can't run here and there is no physics engine. The
// host sends OnTriggerEnter, OnTriggerExit and OnCollisionEnter itself (GameObject.SendMessage).
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public float mass = 1f;
        public Vector3 velocity;

        // A force over this frame's step changes the velocity; there is no gravity.
        public void AddForce(Vector3 force)
        {
            velocity += force * (Time.deltaTime / mass);
        }
    }

    public class Collider : Component
    {
    }

    public class BoxCollider : Collider
    {
        public bool isTrigger;
    }

    public class Collision
    {
    }
}
