/*
 * Spawns the endless level's scenery on timers. At start it places one cloud and one randomly
 * chosen sky backdrop; after that, two independent timers in Update each pick a random cloud or
 * platform prefab and place it off to the right. time1 and time2 are the only state carried
 * between frames, and spawned objects are not tracked after creation.
 */
using UnityEngine;

public class GameInfinite : MonoBehaviour {
    
	/// <summary>
	/// Fourteen platform prefabs, picked with equal chance by index 0 to 13 in Update; platform1
	/// matches index 0.
	/// </summary>
	public Transform platform1;
	public Transform platform2;
	public Transform platform3;
	public Transform platform4;
	public Transform platform5;
	public Transform platform6;
	public Transform platform7;
	public Transform platform8;
	public Transform platform9;
	public Transform platform10;
	public Transform platform11;
	public Transform platform12;
	public Transform platform13;
	public Transform platform14;		
	/// <summary>
	/// Six cloud prefabs picked by index 0 to 5 in Update; cloud3 is also placed once in Start.
	/// </summary>
	public Transform cloud1;
	public Transform cloud2;
	public Transform cloud3;
	public Transform cloud4;
	public Transform cloud5;
	public Transform cloud6;	
	public Transform sky1;
	public Transform sky2;
	public Transform sky3;
	public Transform sky4;
	public Transform sky5;	
	
	/// <summary>
	/// Parent for the chosen sky, so the backdrop moves along with the camera.
	/// </summary>
	public GameObject camera;
	
	/// <summary>
	/// Seconds since the last cloud spawn. Because the field is public, a start value set in the
	/// Inspector shifts the first spawn: a value of 9 gives a first cloud after about one second.
	/// </summary>
	public float time1;
	public float time2; 	
	// Use this for initialization
	void Start () {
			Instantiate (cloud3, new Vector3 (25, Random.Range (-7, 7), 0), transform.rotation);
			// The int overload of Random.Range excludes its upper bound, so clo is 0 to 4 and each
			// of the five skies can be chosen.
			int clo = Random.Range (0, 5);
			
			if (clo == 0) {
				Transform skystart = (Transform)Instantiate (sky1, new Vector3 (5, 0, 0), transform.rotation);
				// (5,0,0) is the world position at spawn, which is kept when the sky is parented,
				// so the sky then follows the camera from there.
				skystart.transform.parent = camera.transform;
			} else if (clo == 1) {
				Transform skystart = (Transform)Instantiate (sky2, new Vector3 (5, 0, 0), transform.rotation);
				skystart.transform.parent = camera.transform;
			} else if (clo == 2) {
				Transform skystart = (Transform)Instantiate (sky3, new Vector3 (5, 0, 0), transform.rotation);
				skystart.transform.parent = camera.transform;
			} else if (clo == 3) {
				Transform skystart = (Transform)Instantiate (sky4, new Vector3 (5, 0, 0), transform.rotation);
				skystart.transform.parent = camera.transform;
			} else if (clo == 4) {
				Transform skystart = (Transform)Instantiate (sky5, new Vector3 (5, 0, 0), transform.rotation);
				skystart.transform.parent = camera.transform;
			} 
	}

	// Update is called once per frame
	void Update () {
		
		// Counts up by frame time. Once it passes 10 it is set to exactly 0, and the check below
		// spawns in that same frame. For example, 9.99 plus a 0.02 frame gives 10.01, which resets
		// to 0 and spawns one cloud. The next frame it is 0.02 again, so there is one cloud per
		// cycle of about 10 seconds.
		time1	=time1+1*Time.deltaTime;
		if (time1>10) {			
			time1=0;
		}
		if (time1==0){
			// 0 to 5 with the exclusive upper bound. The y position is a whole number from -7 to
			// 6.
			int clo = Random.Range (0, 6);
			if (clo == 0) {
				Instantiate (cloud1, new Vector3 (25, Random.Range (-7, 7), 0), transform.rotation);	
			} else if (clo == 1) {
				Instantiate (cloud2, new Vector3 (25, Random.Range (-7, 7), 0), transform.rotation);	
			} else if (clo == 2) {
				Instantiate (cloud3, new Vector3 (25, Random.Range (-7, 7), 0), transform.rotation);	
			} else if (clo == 3) {
				Instantiate (cloud4, new Vector3 (25, Random.Range (-7, 7), 0), transform.rotation);	
			} else if (clo == 4) {
				Instantiate (cloud5, new Vector3 (25, Random.Range (-7, 7), 0), transform.rotation);	
			} else if (clo == 5) {
				Instantiate (cloud6, new Vector3 (25, Random.Range (-7, 7), 0), transform.rotation);	
			}
		}
		
		// Same reset-to-zero pattern as time1 but with a 4 second period, so a platform appears
		// roughly every 4 seconds at x 27.
		time2	=time2+1*Time.deltaTime;
		if (time2>4) {
			time2=0;
		}
		if (time2==0){
			// Index 0 to 13 selects one of the fourteen platforms. The y position is a whole
			// number from -4 to 0, a narrower band than the clouds use.
			int clo = Random.Range (0, 14);
			if (clo == 0) {
				Instantiate (platform1, new Vector3 (27, Random.Range (-4, 1), 0), transform.rotation);	
			} else if (clo == 1) {
				Instantiate (platform2, new Vector3 (27, Random.Range (-4, 1), 0), transform.rotation);	
			} else if (clo == 2) {
				Instantiate (platform3, new Vector3 (27, Random.Range (-4, 1), 0), transform.rotation);	
			} else if (clo == 3) {
				Instantiate (platform4, new Vector3 (27, Random.Range (-4, 1), 0), transform.rotation);	
			} else if (clo == 4) {
				Instantiate (platform5, new Vector3 (27, Random.Range (-4, 1), 0), transform.rotation);	
			} else if (clo == 5) {
				Instantiate (platform6, new Vector3 (27, Random.Range (-4, 1), 0), transform.rotation);	
			} else if (clo == 6) {
				Instantiate (platform7, new Vector3 (27, Random.Range (-4, 1), 0), transform.rotation);	
			} else if (clo == 7) {
				Instantiate (platform8, new Vector3 (27, Random.Range (-4, 1), 0), transform.rotation);	
			} else if (clo == 8) {
				Instantiate (platform9, new Vector3 (27, Random.Range (-4, 1), 0), transform.rotation);	
			} else if (clo == 9) {
				Instantiate (platform10, new Vector3 (27, Random.Range (-4, 1), 0), transform.rotation);	
			} else if (clo == 10) {
				Instantiate (platform11, new Vector3 (27, Random.Range (-4, 1), 0), transform.rotation);	
			} else if (clo == 11) {
				Instantiate (platform12, new Vector3 (27, Random.Range (-4, 1), 0), transform.rotation);	
			} else if (clo == 12) {
				Instantiate (platform13, new Vector3 (27, Random.Range (-4, 1), 0), transform.rotation);	
			} else if (clo == 13) {
				Instantiate (platform14, new Vector3 (27, Random.Range (-4, 1), 0), transform.rotation);	
			}
		}
		

	}
}
