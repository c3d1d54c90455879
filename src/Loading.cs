/*
 * Runs the launch screen from two chained coroutines: LoadingShow holds the logo for three
 * seconds, then loadingss plays the timed intro only when the save's first-open flag, read once in
 * Start, is set. The settings buttons swap between the settings and start panels, and the start
 * button loads Game asynchronously.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.IO;

/// <summary>
/// Shows the logo, the first-run intro, then the start screen, whose settings panel can delete the
/// save and whose start button loads the Game scene.
/// </summary>
public class Loading : MonoBehaviour
{	
	public UISprite logo;

	public GameObject Settingui;

	public GameObject loadingsprite;

	public GameObject Startui;

	public GameObject bg;

	public GameObject a1;

	public GameObject a2;

	public GameObject a3;

	public GameObject a4;

	public GameObject a5;

	public GameObject a6;

	public GameObject a7;

	public GameObject a8;

	public GameObject a9;

	private AsyncOperation async;

	void Awake()
	{
		Screen.fullScreen = false;

		// The setting is global, so the screen stays on for the rest of the session.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	// Use this for initialization
	void Start () 
	{
		Startui.SetActive(false);

		loadingsprite.SetActive(false);

        // Relies on LoadInfos having run its Awake, which sets _instance and creates the save
        // file, before this Start.
        SaveInfo.firstopen = LoadInfos._instance.getXmlisfirstopen ();
		
		StartCoroutine (LoadingShow ());
	}


	IEnumerator LoadingShow()
	{
		logo.gameObject.SetActive (true);

		yield return new WaitForSeconds (3);

		Destroy (logo.gameObject);

		// Started only after the 3-second logo, so the intro and the start screen come after it.
		StartCoroutine (loadingss ());
	}
	
	//lodeScene *****************
	IEnumerator loadScene()
	{		
		//等待渲染线程结束
		yield return new WaitForEndOfFrame();		
		//异步读取场景。
		async = SceneManager.LoadSceneAsync("Game");			
		yield return async;
	}

	public void OnStartBtnClick()
	{		
		StartCoroutine (loadScene ());
	}

	public void OnDelButtonClick()
	{
		if (File.Exists (Application.persistentDataPath + "//Roleinfo.xml")) 
		{
			// LoadInfos recreates the file from the bundled defaults the next time its Awake runs.
			File.Delete(Application.persistentDataPath + "//Roleinfo.xml");//删除档案文件
		}

		Settingui.SetActive (false);

		Startui.SetActive (true);
	}

	public void OnCancelSetingButtonClick()
	{
		Settingui.SetActive (false);

		Startui.SetActive (true);
	}

	public void OnSetingButtonClick()
	{
		Settingui.SetActive (true);

		Startui.SetActive (false);
	}

	IEnumerator loadingss()
	{
		// The intro waits 1+2+1+1+2+2 = 9 seconds before updating the egg count and the first-open
		// flag, so on a first run the start panel appears about twelve seconds after launch.
		// Otherwise it appears right after the logo.
		if (SaveInfo.firstopen) 
		{		
			GetComponent<AudioSource>().Play();
			
			bg.SetActive(true);

			a1.SetActive(true);

			a2.SetActive(true);

			yield return new WaitForSeconds(1);

			a3.SetActive(true);

			a4.SetActive(true);

			yield return new WaitForSeconds(2);

			a1.SetActive(false);

			a2.SetActive(false);

			a3.SetActive(false);

			a4.SetActive(false);

			a5.SetActive(true); 

			yield return new WaitForSeconds(1);

			a6.SetActive(true);

			yield return new WaitForSeconds(1);

			a7.SetActive(true);

			yield return new WaitForSeconds(2);

			a5.SetActive(false); 

			a6.SetActive(false);

			a7.SetActive(false);

			a8.SetActive(true);

			a9.SetActive(true);

			yield return new WaitForSeconds(2);

			bg.SetActive(false);

			a8.SetActive(false);

			a9.SetActive(false);

			GetComponent<AudioSource>().Stop();

			FixRoleInfo._instance.updateeggnum(1);

			FixRoleInfo._instance.updatefirstopen ();
		}
		Startui.SetActive (true);
	}
}
