/*
 * Moves an object in one of four directions at speed units per second, starting from Awake, and
 * destroys it after destroyTime seconds.
 */
using UnityEngine;

public class ObjectSimpleMove : MonoBehaviour
{
    public MoveDirection moveDirection;
    public float speed;
    public float destroyTime;
    void Awake()
    {
        StartCoroutine("Move");
    }

    System.Collections.IEnumerator Move()
    {
        // The timed Destroy is queued once, before a loop that never exits on its own.
        Destroy(gameObject, destroyTime);

        while (true)
        {
            yield return null;
            // Left and Right change x, Up and Down change y. For example, speed 2 at 60 frames per
            // second moves about 0.033 per frame. Any other value leaves the object where it is.
            switch (moveDirection) // 오브젝트 방향 이동
            {
                case MoveDirection.Left:
                    transform.position = new Vector3(transform.position.x - speed * Time.deltaTime, transform.position.y, transform.position.z);
                    break;
                case MoveDirection.Right:
                    transform.position = new Vector3(transform.position.x + speed * Time.deltaTime, transform.position.y, transform.position.z);
                    break;
                case MoveDirection.Up:
                    transform.position = new Vector3(transform.position.x, transform.position.y + speed * Time.deltaTime, transform.position.z);
                    break;
                case MoveDirection.Down:
                    transform.position = new Vector3(transform.position.x, transform.position.y - speed * Time.deltaTime, transform.position.z);
                    break;
            }
        }
    }
}
