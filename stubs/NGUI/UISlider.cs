// Stand-in for NGUI's slider widget: only the value that Options reads.
using UnityEngine;

public class UISlider : MonoBehaviour {
	public float sliderValue = 1f;
}
