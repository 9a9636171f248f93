/*
 * Retags changeOBJ to changeTag when a Player-tagged collider enters this trigger.
 */
using UnityEngine;

public class ChangeTag : MonoBehaviour
{
	public string changeTag;
	public Transform changeOBJ;

	void OnTriggerEnter(Collider coll)
	{
		if (coll.transform.tag == "Player")
 		{
			changeOBJ.tag = changeTag;
		}
	}
}
