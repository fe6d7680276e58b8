using UnityEngine;

/// <summary>
/// Camera follow: each frame keeps the camera at the offset from the player that it had at Start.
/// </summary>
public class camera : MonoBehaviour {

	public Transform player;
	private Vector3 offset;

	void Start () {
		offset = transform.position - player.position;
	}

	void Update () {
		transform.position = player.position + offset;
	}
}
