/*
 * Splits a vector into its horizontal part (y zeroed) and its vertical part (only y); their sum
 * gives back the original.
 */
using UnityEngine;

public static class VectorExtensions
{
	public static Vector3 XZ(this Vector3 v) => new(v.x, 0, v.z);
	public static Vector3 Y(this Vector3 v) => new(0, v.y, 0);
}
