/*
 * Declares touchp1a, a MonoBehaviour with no fields or methods.
 */
using UnityEngine;

public class touchp1a : MonoBehaviour {
}
