// Stand-in for the engine's 2D physics: Collider2D (a circle: radius, isTrigger), Rigidbody2D,
// Collision2D and ContactPoint2D. Engine.Physics moves bodies and finds the overlaps.
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public float radius = 0.5f;
        public bool isTrigger;

        /// <summary>
        /// The body on this object or the nearest parent; a pair needs one to meet.
        /// </summary>
        internal Rigidbody2D body => Body(transform);

        private static Rigidbody2D Body(Transform t) => t == null ? null : t.GetComponent<Rigidbody2D>() ?? Body(t.parent);
    }

    /// <summary>
    /// Mass 1, no drag; a force acts for one fixed step. Velocity moves the body each step, and a
    /// path follower that drives the object puts it back on its path in Update.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity, rotation;

        public void MovePosition(Vector2 position) => transform.position = position;

        public void AddForce(Vector2 force) => velocity += force * Time.deltaTime;

        public void AddTorque(float torque) => angularVelocity += torque * Time.deltaTime * 57.29578f;

        internal void Step()
        {
            transform.position += (Vector3)(velocity * Time.deltaTime);
            rotation += angularVelocity * Time.deltaTime;
            float half = rotation * 0.00872665f;
            transform.rotation = new Quaternion(0, 0, System.MathF.Sin(half), System.MathF.Cos(half));
        }
    }

    public struct ContactPoint2D
    {
        public Vector2 normal, point;
    }

    public class Collision2D
    {
        private ContactPoint2D contact;

        public Collision2D(ContactPoint2D contact) => this.contact = contact;

        public ContactPoint2D GetContact(int index) => contact;
    }
}
