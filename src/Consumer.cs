/*
 * Base class whose virtual OnObjectDrop only writes a debug log unless a subclass overrides it.
 */
using UnityEngine;

public class Consumer : MonoBehaviour
{
	public virtual void OnObjectDrop()
	{
		Debug.Log("yeet");
	}
}
