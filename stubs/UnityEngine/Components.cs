// Stand-in for Unity's assets and built-in components: Sprite and AudioClip as named blanks, and the
// audio, animation, sprite, particle and 2D physics components that the game uses. Nothing is drawn
// or heard: what the player would notice is printed.
using System;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;

        public void Play() => Engine.Print("sound " + clip?.name);
    }

    public class Animator : Behaviour
    {
        public void SetTrigger(string name) => Engine.Print($"{gameObject.name} animates {name}");
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;

        internal override string Seen => enabled ? sprite?.name : null;
    }

    public class SpriteMask : Behaviour
    {
        public Sprite sprite;
    }

    public class ParticleSystem : Component
    {
        public void Play()
        {
        }

        public void Stop()
        {
        }
    }

    public class Collider2D : Behaviour
    {
    }

    /// <summary>
    /// A box at the object's position, scaled by its localScale.
    /// </summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        Vector2 Half => new Vector2(size.x * Math.Abs(transform.localScale.x), size.y * Math.Abs(transform.localScale.y)) * 0.5f;

        internal bool Overlaps(Vector2 centre, Vector2 half)
        {
            Vector2 d = (Vector2)transform.position - centre;
            return Math.Abs(d.x) < Half.x + half.x && Math.Abs(d.y) < Half.y + half.y;
        }

        internal bool Overlaps(BoxCollider2D other) => Overlaps(other.transform.position, other.Half);
    }

    /// <summary>
    /// Forces change the velocity and spin of a body of mass 1; each fixed step moves it by them.
    /// </summary>
    public class Rigidbody2D : Component
    {
        Vector2 velocity;
        float spin;

        public void AddForce(Vector2 force) => velocity += force * Time.deltaTime;

        public void AddTorque(float torque) => spin += torque * Time.deltaTime;

        internal void Step()
        {
            transform.position += (Vector3)(velocity * Time.deltaTime);
            Vector3 angles = transform.rotation.eulerAngles;
            angles.z += spin * Time.deltaTime;
            transform.rotation = Quaternion.Euler(angles);
        }
    }
}
