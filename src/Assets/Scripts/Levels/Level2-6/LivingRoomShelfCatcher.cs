/*
 * Destroys whatever enters its trigger. Objects tagged "shelfBottle" must carry ShelfItem, which
 * is called first.
 */
using UnityEngine;

public class LivingRoomShelfCatcher : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject.tag == "shelfBottle")
		{
			other.gameObject.GetComponent<ShelfItem>().DeleteSmallShelfItem();
		}
		Destroy(other.gameObject);
	}
}
