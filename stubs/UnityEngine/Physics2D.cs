// Stand-in for the engine's 2D trigger messages (UnityEngine.Physics2D's part the scripts rely on).
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics2D
    {
        static List<KeyValuePair<Collider2D, Collider2D>> touching = new List<KeyValuePair<Collider2D, Collider2D>>();

        /// <summary>
        /// The stand-in's own trigger step (not a Unity member), run once a frame by the frame loop: overlapping
        /// enabled colliders on active objects, one of them a trigger, get OnTriggerEnter2D when they start
        /// touching, OnTriggerStay2D while they touch and OnTriggerExit2D when they part (or one goes away).
        /// </summary>
        public static void StandInStep()
        {
            var live = new List<Collider2D>();
            foreach (GameObject go in StandIn.ActiveObjects())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is Collider2D col && col.enabled && !col.destroyed)
                            live.Add(col);

            var now = new List<KeyValuePair<Collider2D, Collider2D>>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                {
                    Collider2D a = live[i], b = live[j];
                    // No Rigidbody2D is needed here: any two colliders on different objects, one
                    // of them a trigger, can fire messages, whereas Unity needs a Rigidbody2D on
                    // one side.
                    if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && Touch(a, b))
                        now.Add(new KeyValuePair<Collider2D, Collider2D>(a, b));
                }

            foreach (var p in touching)
                if (!Has(now, p))
                    Send(p, "OnTriggerExit2D");
            var before = touching;
            touching = now;
            foreach (var p in now)
                Send(p, Has(before, p) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
        }

        static bool Has(List<KeyValuePair<Collider2D, Collider2D>> list, KeyValuePair<Collider2D, Collider2D> p)
        {
            foreach (var q in list)
                if (ReferenceEquals(q.Key, p.Key) && ReferenceEquals(q.Value, p.Value))
                    return true;
            return false;
        }

        static void Send(KeyValuePair<Collider2D, Collider2D> p, string message)
        {
            if (p.Key.gameObject.activeInHierarchy && !p.Key.destroyed)
                p.Key.gameObject.SendMessage(message, p.Value, SendMessageOptions.DontRequireReceiver);
            if (p.Value.gameObject.activeInHierarchy && !p.Value.destroyed)
                p.Value.gameObject.SendMessage(message, p.Key, SendMessageOptions.DontRequireReceiver);
        }

        static bool Touch(Collider2D a, Collider2D b)
        {
            CircleCollider2D ca = a as CircleCollider2D, cb = b as CircleCollider2D;
            if (ca != null && cb != null)
                return ((Vector2)(ca.WorldCenter - cb.WorldCenter)).magnitude <= ca.WorldRadius + cb.WorldRadius;
            if (ca != null || cb != null)
            {
                CircleCollider2D circle = ca ?? cb;
                Bounds box = (ca != null ? b : a).bounds;
                Vector3 c = circle.WorldCenter, lo = box.min, hi = box.max;
                Vector2 nearest = new Vector2(Mathf.Clamp(c.x, lo.x, hi.x), Mathf.Clamp(c.y, lo.y, hi.y));
                return (nearest - (Vector2)c).magnitude <= circle.WorldRadius;
            }
            // Colliders other than circles meet by their axis-aligned bounds, so a rotated box
            // counts as the upright box around it, unlike Unity's test on the real shape.
            Bounds ba = a.bounds, bb = b.bounds;
            return ba.min.x <= bb.max.x && ba.max.x >= bb.min.x && ba.min.y <= bb.max.y && ba.max.y >= bb.min.y;
        }
    }
}
