/*
 * Lays the avatar images out as a horizontal carousel around the saved picture index, and slides
 * them to a newly chosen image. toggleSelection opens or closes the carousel. selectIndex works
 * only while it is open: it records the target and sets moving, and FixedUpdate then shifts every
 * image by a fixed step each physics tick until the slide ends, saves the new index and redraws
 * the carousel. While moving is set, opening, closing and new selections are all ignored.
 */
using UnityEngine;
using UnityEngine.UI;
using Data;

public class AvatarSelectionAnimation : MonoBehaviour {
	public static float POS_DIF = 300f;
	public static float ALPHA_DIF = 0.25f;
	public static float SIZE_DIF = 0.15f;
	public float time;
	bool moving = false;
	bool selectionActive = false;
	int targetIndex;
	AvatarScript avatar ;

	public void toggleSelection(System.EventArgs args = null){
		if (selectionActive) {
			hideSelection ();
		} else {
			setUpSelection ();
		}
	}

	/// <summary>
	/// Each image's offset from the saved index sets its x position, its opacity and its scale, and
	/// both opacity and scale are clamped to 0..1. With ALPHA_DIF 0.25 and SIZE_DIF 0.15, an image
	/// two places away gets alpha 0.5 and scale 0.7, and from four places away its alpha is 0.
	/// </summary>
	void setAvatarPropertiesForSelection(){
		int pIndex = SaveLoad.userData.picture_index;
		for (int i = 0, n = avatar.typesImages.Length; i < n; i++) {
			int distance = (i - pIndex);
			avatar.typesImages [i].anchoredPosition = 
				new Vector2 (distance * POS_DIF, avatar.typesImages [i].anchoredPosition.y);
			avatar.typesImages [i].GetComponent<CanvasGroup> ().alpha = 
				System.Math.Min (1f, System.Math.Max ((1f - System.Math.Abs (distance) * ALPHA_DIF), 0f));
			avatar.typesImages [i].localScale = 
				new Vector3 (System.Math.Min (1f, System.Math.Max ((1f - System.Math.Abs (distance) * SIZE_DIF), 0f)),System.Math.Min (1f, System.Math.Max ((1f - System.Math.Abs (distance) * SIZE_DIF), 0f)), 1f);
			avatar.typesImages [i].gameObject.SetActive (true);
		}
	}
	void setUpSelection(){
		if (moving)
			return;
		// The carousel opens only when the avatar is in its SELECTION mode.
		if (avatar.type != AvatarScript.AvatarType.SELECTION)
			return;
		setAvatarPropertiesForSelection ();
		selectionActive = true;
	}
	void hideSelection(){
		if (moving)
			return;
		if (!selectionActive)
			return;
		avatar.setAvatar (-1);
		selectionActive = false;
	}
	public void selectIndex(GameObject newAvatar){
		if (moving)
			return;
		if (!selectionActive)
			return;
		// If newAvatar matches none of the images, moving stays false and the click has no effect.
		for (int i = 0; i < avatar.typesImages.Length; i++) {
			if (newAvatar.gameObject == avatar.typesImages [i].gameObject) {
				targetIndex = i;
				moving = true;
				break;
			}
		}
	}

	void Awake(){
		avatar = this.GetComponent<AvatarScript> ();
	}
	// Use this for initialization
	void Start () {		
	}

	/// <summary>
	/// The start layout comes from the saved index, which changes only when the slide ends. Each
	/// tick moves an image by its whole start-to-target change times fixedDeltaTime / time, so a
	/// slide takes about time seconds.
	/// </summary>
	void FixedUpdate(){
		if (!moving)
			return;
		bool finished = false;
		for (int i = 0, n = avatar.typesImages.Length; i < n; i++) {
			int targetDistance = (i - targetIndex);
			int pIndex = SaveLoad.userData.picture_index;
			int distance = (i - pIndex);
			Vector2 targetPos = new Vector2 (targetDistance * POS_DIF, avatar.typesImages [i].anchoredPosition.y);
			Vector2 targetVel = targetPos - avatar.typesImages [i].anchoredPosition;
			Vector2 targetPosFinalPos = new Vector2 (targetDistance * POS_DIF, avatar.typesImages [i].anchoredPosition.y);
			Vector2 targetPosFirstPos = new Vector2 (distance * POS_DIF, avatar.typesImages [i].anchoredPosition.y);
			float deltaTargetAlpha = 
				System.Math.Min (1f, System.Math.Max ((1f - System.Math.Abs (targetDistance) * ALPHA_DIF), 0f)) - 
				System.Math.Min (1f, System.Math.Max ((1f - System.Math.Abs (distance) * ALPHA_DIF), 0f));
			Vector3 deltaTargetScale = new Vector3 (System.Math.Min (1f, System.Math.Max ((1f - System.Math.Abs (targetDistance) * SIZE_DIF), 0f)),System.Math.Min (1f, System.Math.Max ((1f - System.Math.Abs (targetDistance) * SIZE_DIF), 0f)), 1) - 
				new Vector3 (System.Math.Min (1f, System.Math.Max ((1f - System.Math.Abs (distance) * SIZE_DIF), 0f)),System.Math.Min (1f, System.Math.Max ((1f - System.Math.Abs (distance) * SIZE_DIF), 0f)), 1);

			Vector2 deltaTargetPos = (targetPosFinalPos - targetPosFirstPos) * (Time.fixedDeltaTime / time);
			float deltaTargetAlphaPos = deltaTargetAlpha * (Time.fixedDeltaTime / time);
			Vector3 deltaTargetScalePos = deltaTargetScale * (Time.fixedDeltaTime / time);

			// Once any image is within one step of its target, finished is set and that image is
			// not stepped. Choosing the current index gives a zero step and a zero distance, so
			// the slide finishes on its first tick.
			if (targetVel.magnitude <= deltaTargetPos.magnitude) {			
				finished = true;
			}else {
				avatar.typesImages [i].anchoredPosition += deltaTargetPos;
				avatar.typesImages [i].GetComponent<CanvasGroup> ().alpha += deltaTargetAlphaPos;
				avatar.typesImages [i].localScale += deltaTargetScalePos;
			}
		}
		if (finished) {
			// The index is saved before the redraw because setAvatarPropertiesForSelection reads
			// it back from SaveLoad.
			SaveLoad.userData.picture_index = targetIndex;
			SaveLoad.Save ();
			setAvatarPropertiesForSelection ();
			UserBarScript.getInstance ().setAvatar (false);
			moving = false;
		}
	}
	// Update is called once per frame
	void Update () {	
	}
}
