/*
 * Holds two inspector settings, a strength defaulting to 500 and a color, and has no behavior.
 */
using UnityEngine;

public class PlayerFire : MonoBehaviour {
	public float fireStrength = 500;
    public Color nextColor = Color.red;
}
