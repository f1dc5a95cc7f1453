// Stand-in for the first-person shooter kit (CameraControl, FPSPlayer, WeaponEffects): the player's
// hit points and the explosion effect, noted rather than drawn.
using UnityEngine;

public class CameraControl : MonoBehaviour
{
    public GameObject playerObj;
}

public class FPSPlayer : MonoBehaviour
{
    public float hitPoints = 100f;

    public WeaponEffects WeaponEffectsComponent;

    public void ApplyDamage(float damage, Transform attacker, bool isMeleeAttack)
    {
        hitPoints = Mathf.Clamp(hitPoints - damage, 0f, hitPoints);
    }
}

public class WeaponEffects : MonoBehaviour
{
    /// <summary>How many explosions were set off.</summary>
    public int explosions;

    public void ExplosionEffect(Vector3 position)
    {
        explosions++;
        Debug.Log("Explosion at " + position);
    }
}
