/*
 * Forwards a tap on this option to the referenced avatar's AvatarSelectionAnimation, passing its
 * own GameObject; Start must run before a click because avatarScript is set there.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class AvatarSelectScript : MonoBehaviour, IPointerClickHandler {
	public RectTransform avatar;
	
	private AvatarSelectionAnimation avatarScript;

	// Use this for initialization
	void Start () {
		avatarScript = avatar.GetComponent<AvatarSelectionAnimation>();
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void OnPointerClick(PointerEventData eventData) {
		avatarScript.selectIndex( gameObject );
	}
}
