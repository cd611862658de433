/*
 * Tracks hit points on an object. When they first reach zero, it swaps the object for a dead
 * model. ApplyDamage calls Die, which spawns the model and uses CopyTransformsRecurse to copy
 * poses down the hierarchy.
 */
using System;
using UnityEngine;
using Enumerable = System.Linq.Enumerable;

[Serializable]
public class Damage : MonoBehaviour
{
    public int hitPoints;

    public Transform explosionPrefab;

    public Transform deadModelPrefab;

    private bool dead;

    public Damage()
    {
        this.hitPoints = 3;
        this.dead = false;
    }
    
    public void ApplyDamage(int damage)
    {
        // Once hit points are at or below zero, any later damage is ignored.
        if (this.hitPoints > 0)
        {
            this.hitPoints -= damage;
            if (!this.dead && this.hitPoints <= 0)
            {
                this.Die();
                this.dead = true;
            }
        }
    }

    
    public void Die()
    {
        UnityEngine.Object.Destroy(this.gameObject);
        object _o = UnityEngine.Object.Instantiate(this.deadModelPrefab, this.transform.position, this.transform.rotation);
        Component _component = (Component)_o;
        Transform o2 = ((Transform)(_component));
        // Destroy only takes effect at the end of the frame, so the original transform is still
        // readable here.
        Damage.CopyTransformsRecurse(this.transform, o2);
    }
    
    public static void CopyTransformsRecurse(Transform src, Transform dst)
    {
        dst.position = src.position;
        dst.rotation = src.rotation;
        foreach (Transform _child in dst)
        {
            Transform child = _child;
            // Children are matched by name against the direct children of src. A child with no
            // match keeps its spawned pose.
            Transform curSrc = src.Find(child.name);
            if (curSrc)
            {
                CopyTransformsRecurse(curSrc, child);
            }
        }
    }
    
    public void Main() {}
}
