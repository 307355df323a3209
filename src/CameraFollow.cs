using UnityEngine;

/// <summary>
/// CameraFollow is used for follow the main object (player) to create parallax effect.
/// </summary>
public class CameraFollow :MonoBehaviour {
	public  GameObject target;
 	public GameObject backgroundObject;
	
	private Transform targetPos;
	private Transform backgroundTransform;
	private float count;
	private int currentLevel;

	/// <summary>
	/// Start this instance (this method is called by Unity3D).
	/// </summary>
    void Start ()
    {
		count = 0;
		// The scene name is split on '_' and the second part is read as the level number, so
		// "Level_3" gives 3. A name with no '_' or a non-numeric second part makes Start throw.
		string[] explode = Application.loadedLevelName.Split(new char[] { '_'});
		currentLevel = int.Parse(explode[1]);
		backgroundTransform = backgroundObject.GetComponent<Transform>();
		initCameraTarget ();   
    }
		
	/// <summary>
	/// This method initializes the transform of game object.
	/// </summary>
	public void initCameraTarget(){
		targetPos = target.transform;
    }
	
	/// <summary>
	/// Update is called once per frame (this method is called by Unity3D).
	/// </summary>
    void Update ()
    {   
       	if (targetPos) {
       		//Move the camera and the background to follow the target's position
	   		transform.position = new Vector3(targetPos.position.x, targetPos.position.y+0.5f, transform.position.z);
			backgroundTransform.position = new Vector3(targetPos.position.x - count, targetPos.position.y+0.5f, 0);
			// The background falls behind the target by count, which grows per frame until it
			// reaches 15. At 0.003 per frame that takes 5000 frames; at level 1's 0.001 it takes
			// 15000.
			if(count < 15){
				count = currentLevel == 1 ? count + 0.001f : count + 0.003f;
			}
		}
    }
}
