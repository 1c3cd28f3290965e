/*
 * Runs the two-world switch. It holds the lists of objects in the devil and angel worlds,
 * activates one list and deactivates the other, records CurrentView, plays a twirl effect and
 * raises view events. Input in Update toggles the view or returns to the menu scene. When the
 * player's initialMovement flag is set, Awake and Start skip the initial setup, and InitialSet
 * performs it on demand. It also counts objects tagged Minion for the collected counter.
 */
using UnityEngine;
using System.Collections;
using InControl;
using System.Collections.Generic;
using UnityStandardAssets.ImageEffects;

[ExecuteInEditMode]
public class GameLogic : Singleton<GameLogic> {
    
	//Events
	public SafeEvent<ViewType> OnViewChange = new SafeEvent<ViewType>();
    public SafeEvent OnDevilView = new SafeEvent();
    public SafeEvent OnAngelView = new SafeEvent();

	//Parameters
    public List<GameObject> DevilWorld = new List<GameObject>();
    public List<GameObject> AngelWorld = new List<GameObject>();
    public ViewType FirstToPlay;
    [HideInInspector]
    public ViewType CurrentView;

    public string DebugCurrentView = string.Empty;

    public float TwirlSpeed = 500;
    public Minions minionsScript;
    public Twirl twirl;

    //Properties
    public int NumberOfMinions { get; set; }
    public int NumberOfMinionsCollected { get; set; }

    private void Awake()
    {
        // The first view and its debug listener are set up here only when initialMovement is off;
        // otherwise InitialSet does it.
        if (!Player.Instance.initialMovement)
        {
            CurrentView = FirstToPlay;
            DebugCurrentView = CurrentView.ToString();

            OnViewChange.AddListener(OnViewChangeDebug);
        }
    }

    private void Start()
    {
        var gameObjects = GameObject.FindGameObjectsWithTag("Minion");
        // FindGameObjectsWithTag returns only active objects, so the count reflects what is active
        // when Start runs, before the switch below.
        NumberOfMinions = gameObjects.Length;

        if (!Player.Instance.initialMovement)
        {
            if (CurrentView == ViewType.Angel)
                SwitchToAngel();
            else
                SwitchToDevil();
        }
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.W) || InputManager.ActiveDevice.RightBumper.WasPressed || InputManager.ActiveDevice.LeftBumper.WasPressed)
        {
            ChangeView();
        }
        
        if(Input.GetKeyDown(KeyCode.Escape) || InputManager.ActiveDevice.Command.WasPressed)
        {
            Application.LoadLevel("menu");
        }
    }

    public void InitialSet()
    {
        CurrentView = FirstToPlay;
        DebugCurrentView = CurrentView.ToString();
        OnViewChange.AddListener(OnViewChangeDebug);

        if (CurrentView == ViewType.Angel)
            SwitchToAngel();
        else
            SwitchToDevil();
    }

    public void ChangeView()
    {
        // Stopping both twirl coroutines first lets a quick second switch restart the effect
        // instead of running two coroutines on the same angle.
        StopCoroutine("TwirlAngel");
        StopCoroutine("TwirlDevil");

        if (CurrentView == ViewType.Angel)
        {
            SwitchToDevil();
        }
        else if (CurrentView == ViewType.Devil)
        {
            SwitchToAngel();
        }

        // OnViewChange fires after the switch, so listeners receive the new view; OnAngelView or
        // OnDevilView has already fired inside the switch.
        OnViewChange.Invoke(CurrentView);
    }

    public void SwitchToAngel()
    {
        Player.Instance.dust.Stop();
        TurnOff(DevilWorld);
        TurnOn(AngelWorld);
        CurrentView = ViewType.Angel;
        StartCoroutine("TwirlAngel");
        OnAngelView.Invoke();
    }

    public void SwitchToDevil()
    {
        Player.Instance.dust.Play();
        TurnOff(AngelWorld);
        TurnOn(DevilWorld);
        CurrentView = ViewType.Devil;
        StartCoroutine("TwirlDevil");
        OnDevilView.Invoke();
    }

    private void TurnOn(List<GameObject> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            list[i].SetActive(true);
        }
    }

    private void TurnOff(List<GameObject> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            list[i].SetActive(false);
        }
    }

    private void OnViewChangeDebug(ViewType newView)
    {
        DebugCurrentView = newView.ToString();
    }

    public bool IsInLayerMask(GameObject obj, LayerMask layerMask)
    {
        // Example: layer 8 gives 1 << 8 = 256, and the mask contains that layer when bit 256 is
        // set, as in mask value 256 or 768.
        int objLayerMask = 1 << obj.layer;
        if ((layerMask.value & objLayerMask) > 0)  // Extra round brackets required!
            return true;
        else
            return false;
    }

    private IEnumerator TwirlDevil()
    {
        twirl.angle = 1;
        // MoveTowards lands exactly on 360, so the equality test ends the loop; the angle is then
        // reset to 0.
        while(twirl.angle != 360)
        {
            twirl.angle = Mathf.MoveTowards(twirl.angle, 360, TwirlSpeed * Time.deltaTime);
            yield return null;
        }
        twirl.angle = 0;
    }
    private IEnumerator TwirlAngel()
    {
        twirl.angle = 360;
        while (twirl.angle != 0)
        {
            twirl.angle = Mathf.MoveTowards(twirl.angle, 0, TwirlSpeed * Time.deltaTime);
            yield return null;
        }
        twirl.angle = 0;
    }

}
