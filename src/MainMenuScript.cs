/*
 * Runs the main menu. Awake shows ads and resets the Fail_ads preference. Start launches a
 * repeating gorilla animation and a delayed roar, subscribes the button handlers to DialogButton
 * events, and hides the remove-ads button once a purchase has been recorded. Escape opens an exit
 * dialog and disables the menu buttons; its Yes and No handlers re-enable them and then either
 * quit or close the dialog.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
public class MainMenuScript : MonoBehaviour
{
    public Camera HudCamera;

    public GameObject playButton;

    public GameObject moreappsButton;
    public GameObject feedbackButton;
    public GameObject removeAds;
    public GameObject restore;


    public GameObject exitDialog;
    public GameObject exitDialogYesButton;
    public GameObject exitDialogNoButton;
    public GameObject logo;
    RaycastHit hit;
    Ray myRay;

    public GameObject gorrila;

    public AudioClip clickSound;
    public AudioClip GorilaSound;
        
    void OnApplicationQuit()
    {
        Debug.Log("   *****   Unity3D :     OnApplicationQuit()    called");
    }
	
    void Awake()
    {
        
         AdNetwork.Instance.showBanner();
        AdNetwork.Instance.showUnityAd();
        PlayerPrefs.SetInt("Fail_ads", 0);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Waits seven seconds, queues the gorilla's animation sequence, starts a fresh copy of itself
    /// and shows the logo. The sequence is therefore queued again about every seven seconds while
    /// the menu runs.
    /// </summary>
    IEnumerator MainMEnuAnimation()
    {
        yield return new WaitForSeconds(7f);
        gorrila.animation.PlayQueued("Idle", QueueMode.CompleteOthers);
        // PlayNow starts this clip immediately, and each CompleteOthers entry waits for the other
        // animations to finish first.
        gorrila.animation.PlayQueued("Jump_Attack", QueueMode.PlayNow);
        gorrila.animation.PlayQueued("Jump_Attack", QueueMode.CompleteOthers);
        gorrila.animation.PlayQueued("Attack", QueueMode.CompleteOthers);
        gorrila.animation.PlayQueued("Hiss", QueueMode.CompleteOthers);
        gorrila.animation.PlayQueued("Hiss", QueueMode.CompleteOthers);
        gorrila.animation["Idle"].wrapMode = WrapMode.Loop;
        StartCoroutine(MainMEnuAnimation());
        logo.SetActive(true);
    }
    void Start()
    {
        StartCoroutine(MainMEnuAnimation());
        StartCoroutine(GorrilaSound());
        playButton.GetComponent<DialogButton>().TouchDown_Click_Event += PlayButton_OnClickListener;

        feedbackButton.GetComponent<DialogButton>().TouchDown_Click_Event += FeedbackButton_OnClickListener;

        moreappsButton.GetComponent<DialogButton>().TouchDown_Click_Event += MoreButton_OnClickListener;

        exitDialogYesButton.GetComponent<DialogButton>().TouchDown_Click_Event += Exit_YesButton_OnClickListener;

        exitDialogNoButton.GetComponent<DialogButton>().TouchDown_Click_Event += Exit_NoButton_OnClickListener;

        // GetInt returns 0 for a missing key, so the button stays visible until a purchase stores
        // 1.
        if (PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) == 1)
            removeAds.SetActive(false);

        if (Application.platform != RuntimePlatform.Android && Application.platform == RuntimePlatform.IPhonePlayer)
        {
        }

    }
    // Update is called once per frame
    void Update()
    {
        // GetKey is true on every frame the key is held, so these steps repeat until it is
        // released. On Android the back button reports as Escape.
        if (Input.GetKey(KeyCode.Escape))
        {

		 AdNetwork.Instance.requestLeadbolt();
            

            // Both exit dialog handlers turn these components back on.
            playButton.GetComponent<DialogButton>().enabled = false;
            feedbackButton.GetComponent<DialogButton>().enabled = false;
            moreappsButton.GetComponent<DialogButton>().enabled = false;


            exitDialog.SetActive(true);

           

            if (Application.platform != RuntimePlatform.Android && Application.platform == RuntimePlatform.IPhonePlayer)
            {
            }

            Debug.Log("Exittttttttttttttttttttttttttt");
        }
    }

    public void PlayButton_OnClickListener(GameObject sender)
    {
        Camera.main.audio.PlayOneShot(clickSound);
        Debug.Log("playyyyy");

        Application.LoadLevel("Level Selection");
    }

    public void MoreButton_OnClickListener(GameObject sender)
    {
        Camera.main.audio.PlayOneShot(clickSound);
        // Opens an external store page, then also calls AGameUtils.moreAppsLink.
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");

        AGameUtils.moreAppsLink();
    }

    public void FeedbackButton_OnClickListener(GameObject sender)
    {
        Camera.main.audio.PlayOneShot(clickSound);
        SendFeedbackMail();
    }

    public void Exit_YesButton_OnClickListener(GameObject sender)
    {
        feedbackButton.GetComponent<DialogButton>().enabled = true;
        moreappsButton.GetComponent<DialogButton>().enabled = true;
        playButton.GetComponent<DialogButton>().enabled = true;
        Camera.main.audio.PlayOneShot(clickSound);
        // Application.Quit has no effect in the editor.
        Application.Quit();
    }

    public void Exit_NoButton_OnClickListener(GameObject sender)
    {
        
        feedbackButton.GetComponent<DialogButton>().enabled = true;
        moreappsButton.GetComponent<DialogButton>().enabled = true;
        playButton.GetComponent<DialogButton>().enabled = true;
        Camera.main.audio.PlayOneShot(clickSound);
        exitDialog.SetActive(false);
    }

    public void StoreSuccessfullEventListener(string sku_Id)
    {
        Debug.Log("StoreSuccessfullEventListener"+PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag));
        // Any successful purchase sets the flag, whatever sku_Id is. The log above shows the value
        // before it is set.
        PlayerPrefs.SetInt(GameConstants.remove_Ads_Preference_Tag,1);
        PlayerPrefs.Save();
        removeAds.SetActive(false);
    }

    public void SendFeedbackMail()
    {
        // Opens the device's mail client through a mailto link with a preset subject.
        Application.OpenURL("mailto:feedback@example-studio.com?subject=Feedback");
    }


    IEnumerator GorrilaSound()
    {
        // Runs once, eight seconds after Start, unlike the repeating animation coroutine.
        yield return new WaitForSeconds(8f);
        Camera.main.audio.PlayOneShot(GorilaSound);
    }
}
