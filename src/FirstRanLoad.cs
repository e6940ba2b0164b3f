/*
 * Plays a full-screen intro flipbook from textures in a Resources folder while a non-looping clip
 * plays, then loads the next scene once. Update advances the frame index, clamped at the last
 * texture, and OnGUI draws the current frame on every GUI pass.
 */
using UnityEngine;

public class FirstRanLoad : MonoBehaviour {
	//播放参数，一秒播放20帧
	private const int	it_FramesPerSecond		=	20;
	//计算出每帧的时间
	private const float ft_TimePerFrame			=	0.05f;
	//声明下一个场景名称
	private const string str_LoadSceneName		=	"loadToRanScene";
	//声明开场动画的图片文件
	private const string str_FirstCartoonFile	=	"textures/LoadToNext/FirstLoad";
	//在多少帧的时候开始加载下个场景
	private const int it_StartLastFrameNum		=	3;
	
	private Texture[] FirstCartoon;
	private float	ft_MusicTime	=	2.3f;
	private float	ft_NowFrameTime;
	private int		it_NowFrameNum;
	private Rect	CartoonRect;
	
	private bool 	StartLoad;
	
	private AudioSource AudioBackGround;
	public	AudioClip		AudioClipBackGround;

	void Awake()
	{
		FirstCartoon	=	Resources.LoadAll<Texture>(str_FirstCartoonFile);
    	
    	CartoonRect		=	new Rect(0, 0, Screen.width, Screen.height);
    	
    	AudioBackGround			=	gameObject.AddComponent<AudioSource>();
    	AudioBackGround.clip	=	AudioClipBackGround;
    	AudioBackGround.loop	=	false;
	}

	void Start () 
	{
		Umeng.Analytics.StartWithAppKeyAndChannelId("YOUR_UMENG_APP_KEY", "Xiaomi");
		Umeng.GA.StartLevel("level-01");
		AudioBackGround.Play();
	}

	void Update () 
	{
		// The timer grows only on frames that don't advance, so each image stays on screen for at
		// least 0.05 s.
		if(ft_NowFrameTime > ft_TimePerFrame && it_NowFrameNum < FirstCartoon.Length - 1)
		{
			it_NowFrameNum++;
			ft_NowFrameTime	=	0;
		}
		else
		{
			ft_NowFrameTime	+=	Time.deltaTime;
		}
		
		// With 30 textures, loading begins once frame 26 is reached and more than 2.3 s have
		// passed since the game started; StartLoad keeps this to one call.
		if(!StartLoad && it_NowFrameNum > FirstCartoon.Length - 5 && Time.time > ft_MusicTime)
		{
			LoadNextScene();
			StartLoad	=	true;
		}

	}
	
	
	void OnGUI()
	{
    	GUI.DrawTexture(CartoonRect, FirstCartoon[it_NowFrameNum], ScaleMode.StretchToFill, false);
	}
	/// <summary>
	/// 载入下个场景
	/// </summary>
	void LoadNextScene()
	{
		Umeng.GA.FinishLevel("level-01");
		
		Resources.UnloadUnusedAssets();
		Application.LoadLevel(str_LoadSceneName);
	}
}
