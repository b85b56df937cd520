/*
 * Shows one avatar picture from a set of images and, for the player's own avatar, opens the
 * settings screen when tapped; a SELECTION avatar starts its selection animation in Start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[RequireComponent(typeof(AvatarSelectionAnimation))]
public class AvatarScript : MonoBehaviour, IPointerClickHandler {
	public RectTransform[] typesImages;
	
	public AvatarType type;
	
	public enum AvatarType {USER, OPPONENT, SELECTION};
	
	void Start() 
	{
		if (type == AvatarType.SELECTION)
			GetComponent<AvatarSelectionAnimation>().toggleSelection();
	}

	public void setAvatar(int index = -1) {
		// Any out-of-range index, including the default -1, falls back to the saved picture index,
		// so setAvatar() shows the user's stored choice.
		if ( index < 0 || index >= typesImages.Length ) {
			index = Data.SaveLoad.userData.picture_index;
		}
		
		foreach ( RectTransform type in typesImages ) {
			type.gameObject.SetActive( false );
		}
		typesImages[ index ].gameObject.SetActive( true );
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void OnPointerClick(PointerEventData eventData) {
		if (type == AvatarType.USER) 
		{
			MainControlScript.getInstance().changeScene(Control.Screens.SETTINGS);
		}
	}
}
