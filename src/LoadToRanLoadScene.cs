/*
 * Shows the same centred progress flipbook as LoadToMainPlay while asynchronously loading one of
 * four scenes picked at random. The coroutine waits for the end of the first frame, then starts
 * the load. Update then maps the load's progress to a frame index, which OnGUI draws.
 */
using UnityEngine;
using System.Collections;

public class LoadToRanLoadScene : MonoBehaviour {

	private const int it_LoadCount			=	4;				//进度条动画背景图的图片数量

	private const int it_LoadNum0			=	0;				//0号加载图
	private const int it_LoadNum1			=	1;				//1号加载图
	private const int it_LoadNum2			=	2;				//2号加载图
	private const int it_LoadNum3			=	3;				//3号加载图
	private const string str_LoadCartoonSrc	=	"textures/LoadToNext/FirstLoad3";	//进度条动画的图片资源目录
	private const string str_LoadSceneName	=	"loadscene";	//进度条加载场景名称
	private const float	ft_DivFrameCount	=	0.032f;
	
	private Texture[] TexLoadCartoon;							//进度条动画的图片资源序列

	private AsyncOperation AsyncLoadToNext;						//进度条加载
	
	private int it_NowFrameNum;									//当前进度条动画的播放帧数

	/// <summary>
	/// The rectangle is centred on both axes: 32.5% + 35% + 32.5% of the width and 34.375% + 31.25%
	/// + 34.375% of the height. Screen size is read once, when the component is created.
	/// </summary>
	private Rect CartoonRect	= new Rect(Screen.width * 0.325f, Screen.height * 0.34375f, Screen.width * 0.35f, Screen.height * 0.3125f);
																//进度条动画的位置和大小


	void Awake () {
		
		TexLoadCartoon	=	Resources.LoadAll<Texture>(str_LoadCartoonSrc);		//进度条动画的序列图片导入
	}

	void Start () 
	{
		StartCoroutine(LoadToNext());								//通过协同方法进行场景的载入
		
	}

	void Update () 
	{
		PlayCartoon();												//控制进度条动画的播放
	}
	IEnumerator LoadToNext(){
		
		yield return new WaitForEndOfFrame();						//暂停当前方法，知道渲染完该帧
		
		// Range(0, 4) returns 0 to 3, and each case appends its number to the scene name, so 2
		// loads "loadscene2"; the default arm only covers values outside that range.
		switch(Random.Range(0, it_LoadCount))						//随机数随机应用不同的加载界面
		{
		case it_LoadNum0:
			AsyncLoadToNext	=	Application.LoadLevelAsync(str_LoadSceneName + it_LoadNum0);
			break;
		case it_LoadNum1:
			AsyncLoadToNext	=	Application.LoadLevelAsync(str_LoadSceneName + it_LoadNum1);
			break;
		case it_LoadNum2:
			AsyncLoadToNext	=	Application.LoadLevelAsync(str_LoadSceneName + it_LoadNum2);
			break;
		case it_LoadNum3:
			AsyncLoadToNext	=	Application.LoadLevelAsync(str_LoadSceneName + it_LoadNum3);
			break;
		default:
			AsyncLoadToNext	=	Application.LoadLevelAsync(str_LoadSceneName + it_LoadNum0);
			break;
		}
		
		yield return AsyncLoadToNext;								//载入完成后返回控制权
		
	}	
	
	void PlayCartoon()
	{
		if(AsyncLoadToNext != null)
		{
			if(AsyncLoadToNext.progress <= 0.8f)
			{
				// For example, progress 0.4 gives 12.5, which rounds down to frame 12.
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
