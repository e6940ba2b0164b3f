/*
 * Shows a progress flipbook centred on screen while the main scene loads asynchronously. The
 * coroutine waits for one frame end before starting the load, and frame 0 is drawn until then.
 */
using UnityEngine;
using System.Collections;

public class LoadToMainPlay : MonoBehaviour {

	private const string str_LoadCartoonSrc	=	"textures/LoadToNext/FirstLoad3";
	private const string str_MainPlayScene	=	"mainplay";
	
	private const float	ft_DivFrameCount	=	0.032f;
	
	private Texture[] TexLoadCartoon;

	private AsyncOperation AsyncLoadToNext;
	
	private int it_NowFrameNum;

	private Rect CartoonRect	= new Rect(Screen.width * 0.325f, Screen.height * 0.34375f, Screen.width * 0.35f, Screen.height * 0.3125f);

	void Awake () {
		TexLoadCartoon	=	Resources.LoadAll<Texture>(str_LoadCartoonSrc);
	}

	void Start () 
	{
		StartCoroutine(LoadToNext());
	}

	void Update () 
	{
		PlayCartoon();
	}

	IEnumerator LoadToNext(){
		yield return new WaitForEndOfFrame();			

		AsyncLoadToNext	=	Application.LoadLevelAsync(str_MainPlayScene);
		
		yield return AsyncLoadToNext;
		
	}	
	
	void PlayCartoon()
	{
		if(AsyncLoadToNext != null)
		{
			if(AsyncLoadToNext.progress <= 0.8f)
			{
				// The frame index is progress / 0.032 rounded down, so 0.5 gives 15 and 0.8 gives
				// 25; above 0.8 the last texture is shown.
				it_NowFrameNum	=	Mathf.FloorToInt(AsyncLoadToNext.progress / ft_DivFrameCount);
			}
			else
			{
				it_NowFrameNum	=	TexLoadCartoon.Length - 1;
			}
		}
	}
	
	void OnGUI()
	{
		GUI.DrawTexture(CartoonRect, TexLoadCartoon[it_NowFrameNum], ScaleMode.StretchToFill, true);
		
	}
}
