using UnityEngine;

public class ContantRotationAnimation : MonoBehaviour {
	public bool reverse;
	public long time = 1;

	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate (0f, 0f, 360f*Time.deltaTime * (reverse?-1:1) / time);
	}
}
