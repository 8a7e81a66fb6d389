/*
 * On each collision, this tests a 0.5 radius circle around the feet against the enemy head mask.
 */
using UnityEngine;

public class PlayerHitEnemyScript : MonoBehaviour
{
    public Transform feet;
    public LayerMask enemyHeadKillMask;

    private bool enemyHeadCheck;

    void OnCollisionEnter2D(Collision2D collision) {

       Physics2D.OverlapCircle(feet.position, 0.5f, enemyHeadKillMask);

    }
}
