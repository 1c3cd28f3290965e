/*
 * Drives the main menu. Awake wires the four buttons, and Start schedules the entry animation
 * after half a second and a background cross-fade every five seconds. Start plays an exit
 * animation and loads the level scene once the clip finishes; Credits and Back swap the menu and
 * credits animations; Exit quits. Every button raises OnButtonClick first.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Events;
using UnityEngine.UI;

public class MenuController : Singleton<MenuController> {
    
    public Button StartButton;
    public Button ExitButton;
    public Button CreditsButton;
    public Button BackCreditsButton;
    public Animation MenuAnimation;
    public Animation CreditsAnimation;
    public Image devilBgd;
    public Image angelBgd;

    public SafeEvent OnButtonClick = new SafeEvent();

    private void Awake()
    {
        StartButton.onClick.AddListener(OnStartButton);
        ExitButton.onClick.AddListener(OnExitButton);
        CreditsButton.onClick.AddListener(OnCreditsButton);
        BackCreditsButton.onClick.AddListener(OnBackCreditsButton);
    }

	// Use this for initialization
	void Start () {
        // Invoke and InvokeRepeating find their methods by name, so renaming MenuInitialAnimation
        // or SwitchBackgroundMethod requires updating these strings.
        Invoke("MenuInitialAnimation", .5f);
        InvokeRepeating("SwitchBackgroundMethod", 5, 5);
	}
	
	// Update is called once per frame
	void Update () {
	}
    
    private void OnStartButton()
    {
        OnButtonClick.Invoke();
        StartCoroutine(LoadLevelAnimated("HackATron_LeveL", "ExitAnimation"));
    }

    private IEnumerator LoadLevelAnimated(string lvl, string animation)
    {
        AnimationClip clip = MenuAnimation.GetClip(animation);

        MenuAnimation.Play(animation);

        // Waiting the clip's length means the scene changes only after the exit animation has
        // played.
        yield return new WaitForSeconds(clip.length);

        Application.LoadLevel(lvl);
    }
    
    private void OnExitButton()
    {
        OnButtonClick.Invoke();
        Application.Quit();
    }

    private void OnCreditsButton()
    {
        OnButtonClick.Invoke();
        MenuAnimation.Play("ExitAnimation");
        CreditsAnimation.Play("EnterAnimation");
    }

    private void OnBackCreditsButton()
    {
        OnButtonClick.Invoke();
        CreditsAnimation.Play("ExitAnimation");
        MenuAnimation.Play("EnterAnimation");
    }
    
    private void MenuInitialAnimation()
    {
        MenuAnimation.Play("EnterAnimation");
    }

    private void SwitchBackgroundMethod()
    {
        StartCoroutine("SwitchBackground");
    }

    private IEnumerator SwitchBackground()
    {
        Color newColor = devilBgd.GetComponent<Image>().color;
        Color newColor2 = angelBgd.GetComponent<Image>().color;

        // The devil image's alpha decides the direction: if it is visible, it fades out while the
        // angel image fades in, and the reverse otherwise.
        if (devilBgd.color.a > 0)
        {
            while (newColor.a > 0)
            {
                // MoveTowards at 1 per second makes a fade last about one second, so with the
                // five-second repeat each image stays fully shown for roughly four seconds.
                newColor.a = Mathf.MoveTowards(newColor.a, 0, 1 * Time.deltaTime);
                newColor2.a = Mathf.MoveTowards(newColor2.a, 1, 1 * Time.deltaTime);
                devilBgd.GetComponent<Image>().color = newColor;
                angelBgd.GetComponent<Image>().color = newColor2;
                yield return new WaitForSeconds(.001f);
            }
        }
        else
        {
            while (newColor.a < 1)
            {
                newColor.a = Mathf.MoveTowards(newColor.a, 1, 1 * Time.deltaTime);
                newColor2.a = Mathf.MoveTowards(newColor2.a, 0, 1 * Time.deltaTime);
                devilBgd.GetComponent<Image>().color = newColor;
                angelBgd.GetComponent<Image>().color = newColor2;
                yield return new WaitForSeconds(.001f);
            }
        }

        StopCoroutine("SwitchBackground");
    }
}
