/*
 * Waits 6 seconds, then plays a texture sequence once into the material's _LightMap slot at one
 * frame per 0.1 s. It then shows the first frame again and goes back to waiting, so the cycle
 * repeats.
 */
using UnityEngine;

public class LoadHeadCartoon : MonoBehaviour {

	private const float	ft_FramePlayTime		  =	0.1f;
	private	const string str_LoadFile			  =	"textures/LoadCartoon/";
	private const string str_LightMap			  = "_LightMap";
	
	public int it_LoadCartoonNum;

	private float		ft_WaiteTime			  =	6.0f;
	private float		ft_TimeWaited;
	private float		ft_TimeNowFrame;

	private Texture[]		tex_Head;
	private int				it_NowFrame;
	private bool			bl_PlayCartoon;
	


	void Awake () 
	{
		ft_TimeWaited	=	0;
		it_NowFrame		= 	0;
		bl_PlayCartoon	=	false;
		
		// it_LoadCartoonNum picks the folder; for example, 2 loads "textures/LoadCartoon/2".
		tex_Head		=	Resources.LoadAll<Texture>(str_LoadFile + it_LoadCartoonNum);
	}

	void Start () {
	
	}

	void Update () {
	
		Cartoon();
		PlayCartoon();
	}
	void Cartoon()
	{
		if(!bl_PlayCartoon)
		{
			ft_TimeWaited	+=	Time.deltaTime;
			
			if(ft_TimeWaited > ft_WaiteTime)
			{
				bl_PlayCartoon	=	true;
			}
		}
		else
		{
			// The wait timer is held at 0 during playback, so each 6-second wait starts only after
			// the sequence ends.
			ft_TimeWaited	=	0f;
		}
	}
	void PlayCartoon()
	{
		if(bl_PlayCartoon)
		{
			ft_TimeNowFrame	+=	Time.deltaTime;
			
			if(ft_TimeNowFrame > ft_FramePlayTime)
			{
				if(it_NowFrame < tex_Head.Length - 1)
				{
					it_NowFrame++;
					ft_TimeNowFrame	=	0;
					
					this.gameObject.renderer.material.SetTexture(str_LightMap, tex_Head[it_NowFrame]);
				}
				else
				{
					it_NowFrame	=	0;
					this.gameObject.renderer.material.SetTexture(str_LightMap, tex_Head[it_NowFrame]);
					
					bl_PlayCartoon	=	false;
				}
			}
		}
		else
		{
			it_NowFrame		=	0;
			ft_TimeNowFrame	=	0;
		}
	
	}

}
