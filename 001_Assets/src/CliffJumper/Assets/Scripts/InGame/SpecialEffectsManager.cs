/*
 * Spawns the explosion and fire prefabs, unrotated, at a given position when the player dies.
 * Start exposes the instance through a static field.
 */
using UnityEngine;

public class SpecialEffectsManager : MonoBehaviour
{
    public static SpecialEffectsManager instance;
    public GameObject _explosionEffect;
    public GameObject _fireEffect;

    void Start()
    {
        instance = this;
    }

    public void PlayerDeadEffects(Vector3 pPosition, GameObject pCollisionObject)
    {
        Instantiate(_explosionEffect, pPosition, Quaternion.identity);
        Instantiate(_fireEffect, pPosition, Quaternion.identity);
    }
}
