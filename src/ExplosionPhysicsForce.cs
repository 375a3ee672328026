/*
 * Waits one frame after startup, gathers each distinct rigidbody with a collider inside a sphere
 * around this object, then gives each one a single impulse pushing it outward from that point.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ExplosionPhysicsForce : MonoBehaviour {

    public float explosionForce = 4f;

    IEnumerator Start () {
        yield return null;
        float multiplier = 2f;
        
        // With the multiplier of 2 the radius is 20, and the same value also sets the falloff
        // range of the force.
        float r = 10 * multiplier;
        var cols = Physics.OverlapSphere (transform.position, r);
        var rigidbodies = new List<Rigidbody> ();
        foreach (var col in cols) {
            // A rigidbody with several colliders appears once per collider, so it is added only
            // once to avoid receiving the impulse repeatedly.
            if (col.attachedRigidbody != null && !rigidbodies.Contains (col.attachedRigidbody)) {
                rigidbodies.Add (col.attachedRigidbody);
            }
        }
        foreach (var rb in rigidbodies) {
            // With the default field this applies a force of 8 and an upward modifier of 2.
            rb.AddExplosionForce (explosionForce * multiplier, transform.position, r, 1.0f * multiplier, ForceMode.Impulse);
        }
    }
}
