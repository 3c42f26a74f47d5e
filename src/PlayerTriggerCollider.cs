/*
 * Forwards trigger contacts to a list of abilities: on enter, the first checker whose CheckItem
 * returns true stops the rest; on exit, every checker gets UncheckItem.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerTriggerCollider : MonoBehaviour
{
	public List<Ability> itemCheckers = new();

	void OnTriggerEnter(Collider other)
	{
		foreach(var checker in itemCheckers)
			if(checker.CheckItem(other.gameObject))
				break;
	}

	void OnTriggerExit(Collider other)
	{
		foreach(var checker in itemCheckers)
			checker.UncheckItem(other.gameObject);
	}
}
