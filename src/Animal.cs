/*
 * Holds the Rigidbody that abilities move through their animal.
 */
using UnityEngine;

public class Animal : MonoBehaviour
{
	public Rigidbody rb;
}
