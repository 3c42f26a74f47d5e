/*
 * Each Awake stores this component in the static Instance, so the latest one wins.
 */
using UnityEngine;

public class CockroachesCounter : MonoBehaviour
{
	public static CockroachesCounter Instance;
	public int Count;

	void Awake()
	{
		Instance = this;
	}
}
