/*
 * Finds the nearest hit along a ray, optionally passing through trigger colliders, by scanning all
 * hits from Physics.RaycastAll and keeping the closest one that qualifies.
 */
using UnityEngine;

/// <summary>
/// Raycast that can ignore trigger colliders.
/// </summary>
public static class PhysicsCast
{
    public enum ColliderType { All, OnlyCollider }

    // The nearest hit; OnlyCollider skips triggers.
    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance, ColliderType type)
    {
        hit = new RaycastHit();
        bool found = false;
        foreach (RaycastHit h in Physics.RaycastAll(origin, direction, distance))
        {
            if (type == ColliderType.OnlyCollider && h.collider.isTrigger)
            {
                continue;
            }
            // The found flag handles the first pick, because the default hit's distance of 0 would
            // otherwise beat every real hit.
            if (!found || h.distance < hit.distance)
            {
                hit = h;
                found = true;
            }
        }
        return found;
    }
}
