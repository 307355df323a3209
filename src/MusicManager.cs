using UnityEngine;
/// <summary>
/// Music manager. Plays sounds and backgrounds sounds for Scenes.
/// </summary>
public class MusicManager : MonoBehaviour {
	
	private bool isRunningSound;
	private static MusicManager _instance;
	/// <summary>
	/// The getter finds a MusicManager already in the scene and keeps it across scene loads. If the
	/// scene has none, FindObjectOfType returns null and reading its gameObject throws.
	/// </summary>
	public static MusicManager instance {
	    get {
	      if (_instance == null) {
	        _instance = FindObjectOfType<MusicManager>();
	        DontDestroyOnLoad(_instance.gameObject);
	      }
	      return _instance;
	    }
  	}
	
	public AudioClip winSound;
	public AudioClip failSound;
	public AudioClip jumpSound;
	public AudioClip turboSound;
  	float volSound = 1.0F; 

	/// <summary>
	/// Awake this instance (this method is called by Unity3D).
	/// </summary>
	void Awake(){
		// The first instance survives scene loads. Copies placed in scenes loaded later destroy
		// their whole GameObject, so only one background track plays.
		if (_instance == null) {
      	_instance = this;
      	DontDestroyOnLoad(this);
    	} else {
      	if (this != _instance){
        Destroy(this.gameObject);
      	}
    	}
	}
	
	
	/// <summary>
	/// Plays the background sound.
	/// </summary>
	public void PlayBackground(){
		// isRunningSound keeps menu scenes from restarting music that is already playing. Nothing
		// plays while the saved sound setting is off.
		if(!isRunningSound && SaveStateHelper.Instance.getStateSound()){
			GetComponent<AudioSource>().loop = true; 
			GetComponent<AudioSource>().Play();
			isRunningSound =  true;
		}
	}
	
	/// <summary>
	/// Stops the background sound.
	/// </summary>
	public void StopBackground(){
		GetComponent<AudioSource>().loop = false; 
		GetComponent<AudioSource>().Stop ();
		isRunningSound = false;
	}
	
	/// <summary>
	/// Plays the win sound.
	/// </summary>
	public void PlayWinSound(){
		if(SaveStateHelper.Instance.getStateSound()){
			// The effect sounds are played through the same AudioSource as the background music,
			// at volume volSound, so its loop stays on while the background runs.
			GetComponent<AudioSource>().loop = isRunningSound; 
			GetComponent<AudioSource>().PlayOneShot(winSound, volSound);
		}
	}
	
	/// <summary>
	/// Plays the fail sound.
	/// </summary>
	public void PlayFailSound(){
		if(SaveStateHelper.Instance.getStateSound()){
			GetComponent<AudioSource>().loop = isRunningSound; 
			GetComponent<AudioSource>().PlayOneShot(failSound, volSound);
		}
	}
	
	/// <summary>
	/// Plays the jump sound.
	/// </summary>
	public void PlayJumpSound(){
		if(SaveStateHelper.Instance.getStateSound()){
			GetComponent<AudioSource>().loop = isRunningSound; 
			GetComponent<AudioSource>().PlayOneShot(jumpSound, volSound);
		}
	}
	
	/// <summary>
	/// Plays the turbo sound.
	/// </summary>
	public void PlayTurboSound(){
		if(SaveStateHelper.Instance.getStateSound()){
			GetComponent<AudioSource>().loop = isRunningSound; 
			GetComponent<AudioSource>().PlayOneShot(turboSound, volSound);
		}
	}
}
