// Stand-in for NGUI's popup list widget: only the selection that Options reads.
using UnityEngine;

public class UIPopupList : MonoBehaviour {
	public string selection;
}
