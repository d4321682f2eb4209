/*
 * Destroys any object whose 2D collider triggers this wall, logging each hit.
 */
using UnityEngine;

public class Wall : MonoBehaviour
{

    void OnTriggerEnter2D(Collider2D collision)
    {
        Debug.Log("충돌");
        Destroy(collision.gameObject);

    }

}
