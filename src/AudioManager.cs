/*
 * Plays sound effects and switches between two music sources in response to game events. Start
 * wires listeners by scene: the "menu" level only hooks button clicks, while any other level hooks
 * view changes, jumps, wall jumps and portal minion collection. Each view switch pauses the other
 * music source, cancels that source's pending delayed start, and schedules its own theme half a
 * second later.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;

public class AudioManager : Singleton<AudioManager> {

	//audioclips
	public AudioClip DevilChange, AngelChange;
	public AudioClip Jump;
	public AudioClip AngelTheme;
	public AudioClip DevilTheme;
	public AudioClip Portal;
	public AudioClip ButtonClick;


	//audio Sources
	public AudioSource musicAngel;
	public AudioSource musicDevil;
	public AudioSource effects;


	void Start () {
		//add events
		if(!Application.loadedLevelName.Equals("menu")){
			GameLogic.Instance.OnAngelView.AddListener(OnAngelView);
			GameLogic.Instance.OnDevilView.AddListener(OnDevilView);
		}
		if(Application.loadedLevelName.Equals("menu")){
			MenuController.Instance.OnButtonClick.AddListener(OnButtonClick);
		}
		
		if(!Application.loadedLevelName.Equals("menu")){
			Player.Instance.OnJump.AddListener(OnJump);
			Player.Instance.OnWallJump.AddListener(OnJump);
			FindObjectOfType<PortalController>().OnMinionCollected.AddListener(OnPortal);
		}


		// Calling the handler directly here starts the matching theme at load without waiting for
		// a view event.
		if(!Application.loadedLevelName.Equals("menu")){
			if(GameLogic.Instance.CurrentView == ViewType.Devil){
				OnDevilView();
			}else{
				OnAngelView();
			}
		}
	}

	void Update () {
		
	}
	/// <summary> PlayAngelTheme </summary>
	public void OnAngelView (){
		effects.PlayOneShot (AngelChange);
		musicDevil.Pause ();
		// Without this cancel, a quick switch back within half a second would let the pending
		// devil start resume alongside the angel theme.
		CancelInvoke ("MusicDevilPlay");
		musicAngel.clip = AngelTheme;
		// Invoke looks the method up by name, so renaming MusicAngelPlay breaks this call without
		// a compile error.
		Invoke ("MusicAngelPlay", 0.5f);
	}
	public void OnButtonClick()
	{
		effects.PlayOneShot (ButtonClick);
	}
	/// <summary> PlayDevilTheme </summary>
	public void OnDevilView(){
		// The devil change sound is played through ChangeEffect, while the angel one is played
		// inline above.
		ChangeEffect ();
		musicAngel.Pause ();
		CancelInvoke ("MusicAngelPlay");
		musicDevil.clip = DevilTheme;
		Invoke ("MusicDevilPlay", 0.5f);
	}
	public void OnJump(){

		effects.PlayOneShot (Jump);
	}
	
	public void ChangeEffect(){
		effects.PlayOneShot (DevilChange);
	}
	private void MusicDevilPlay(){
		musicDevil.Play ();
	}
	private void MusicAngelPlay(){
		musicAngel.Play ();
	}
	private void OnPortal(){
		effects.PlayOneShot (Portal);
	}
}
