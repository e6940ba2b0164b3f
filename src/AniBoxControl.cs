/*
 * Drives a box's door animations and visibility in a Unity scene, and coordinates them with the
 * main camera and a character tagged "colorman". Awake looks up the scene objects by tag and Start
 * fetches this object's Animator, so every door method depends on Start having run. Opening or
 * closing clears the opposite pair of Animator bools, then sets one of two variants at random. The
 * view, character-entrance and rotation methods mostly forward string messages through SendMessage
 * to the camera or the character.
 */
using UnityEngine;

public class AniBoxControl : MonoBehaviour
{
    /// <summary>
    /// Names of the Animator bool parameters; each door state has two variants, 001 and 002.
    /// </summary>
    private const string str_CloseDoor001 = "CloseDoor001";
    private const string str_OpenDoor001 = "OpenDoor001";
    private const string str_CloseDoor002 = "CloseDoor002";
    private const string str_OpenDoor002 = "OpenDoor002";

    private const string str_BoxDoor = "Door";
    private const string str_MainCamera = "MainCamera";
    private const string str_ColorMan = "colorman";
    private const string str_Box_Rotation = "BoxRotation";
    //盒子
    private const string str_Box_Back = "BoxBack";
    private const string str_Box_Dianzi = "BoxDianzi";
    private const string str_Box_Window = "window";
    private const string str_Box_Down = "BoxDown";
    private const string str_Box_DownDianzi = "BoxDownDianzi";
    private const string str_Box_Up = "BoxUp";

    private const string str_SetCenterManRenderer = "SetCenterManRenderer";
    private const string str_IniColorMan = "IniColorMan";
    private const string str_RstPhotoBG = "RstPhotoBG";
    private const string str_CManCanRotate = "SetCanRotate";
    private const string str_RstOutAni = "RstOutAni";
    private const string str_PlayInCartoon = "PlayInCartoon";
    private const string str_RstInAni = "RstInAni";

    private GameObject BoxDoor;
    private GameObject MainCamera;
    private GameObject ColorMan;
    private GameObject Box_Back;
    private GameObject Box_Dianzi;
    private GameObject Box_Window;
    private GameObject Box_DownDianzi;

    private Animator BoxAnimator;

    private void Awake()
    {
        // Each tag must exist and be on an object in the scene; otherwise a lookup fails and later
        // SendMessage or GetComponent calls throw.
        BoxDoor = GameObject.FindGameObjectWithTag(str_BoxDoor);
        MainCamera = GameObject.FindGameObjectWithTag(str_MainCamera);
        ColorMan = GameObject.FindGameObjectWithTag(str_ColorMan);
        Box_Back = GameObject.FindGameObjectWithTag(str_Box_Back);
        Box_Dianzi = GameObject.FindGameObjectWithTag(str_Box_Dianzi);
        Box_Window = GameObject.FindGameObjectWithTag(str_Box_Window);
        Box_DownDianzi = GameObject.FindGameObjectWithTag(str_Box_DownDianzi);
    }
    void Start()
    {
        // Unity runs Start after every Awake, so the door methods cannot be used before this point
        // because BoxAnimator is still null.
        BoxAnimator = gameObject.GetComponent<Animator>();
    }

    void Update()
    {
    }

    private void BoxCloseDoor()
    {
        SetOpenDoors(false);
        // The integer overload of Random.Range excludes its maximum, so this returns 1 or 2, and
        // each close variant has a 50% chance.
        if (Random.Range(1, 3) == 1)
        {
            SetCloseDoor001(true);
        }
        else
        {
            SetCloseDoor002(true);
        }
    }
    private void BoxOpenDoor()
    {
        // Both close bools are cleared first so that a close flag left at true does not compete
        // with the open that follows.
        SetColseDoors(false);
        if (Random.Range(1, 3) == 1)
        {
            SetOpenDoor001(true);
        }
        else
        {
            SetOpenDoor002(true);
        }
    }
    //同时设置两个门开与关
    private void SetOpenDoors(bool ToSet)
    {
        SetOpenDoor001(ToSet);
        SetOpenDoor002(ToSet);
    }
    private void SetColseDoors(bool ToSet)
    {
        SetCloseDoor001(ToSet);
        SetCloseDoor002(ToSet);
    }
    //单独设置门开与关
    private void SetCloseDoor001(bool ToSet)
    {
        BoxAnimator.SetBool(str_CloseDoor001, ToSet);
    }
    private void SetOpenDoor001(bool ToSet)
    {
        BoxAnimator.SetBool(str_OpenDoor001, ToSet);
    }
    private void SetCloseDoor002(bool ToSet)
    {
        BoxAnimator.SetBool(str_CloseDoor002, ToSet);
    }
    private void SetOpenDoor002(bool ToSet)
    {
        BoxAnimator.SetBool(str_OpenDoor002, ToSet);
    }
    //完全关门
    private void DoorClosed()
    {
        // The camera resets the character first, and then the doors open again, so a full close
        // always leads straight into a new open.
        MainCamera.SendMessage(str_IniColorMan);
        BoxOpenDoor();
    }
    //墙向前移动，进入透视视角
    private void BoxInView()
    {
        SeeBox(true);
    }
    //墙向后移动，离开透视视角
    private void BoxOutView()
    {
        SeeBox(false);
        ColorMan.SendMessage(str_RstOutAni);
    }
    private void SeeBox(bool blToSet)
    {
        // The same flag goes to the character's centre renderer and to the five box renderers, so
        // they appear and disappear together.
        ColorMan.SendMessage(str_SetCenterManRenderer, blToSet);

        Box_Back.GetComponent<MeshRenderer>().enabled = blToSet;
        Box_Dianzi.GetComponent<MeshRenderer>().enabled = blToSet;
        BoxDoor.GetComponent<MeshRenderer>().enabled = blToSet;
        Box_Window.GetComponent<MeshRenderer>().enabled = blToSet;
        Box_DownDianzi.GetComponent<MeshRenderer>().enabled = blToSet;

    }
    //人物入场动作与出镜头的做法
    private void SeePhotoBG()
    {
        ColorMan.SendMessage(str_PlayInCartoon);
        MainCamera.SendMessage(str_RstPhotoBG);//登场
        // Rotation is switched back on as the character starts its entrance.
        SetManCanRotate(true);//如果人物外接触没放开
    }
    private void StopManInAni()
    {
        // Tells the character to reset its entrance animation.
        ColorMan.SendMessage(str_RstInAni);
    }
    private void SetManCanRotate(bool bl_ToSet)
    {
        ColorMan.SendMessage(str_CManCanRotate, bl_ToSet);
    }
}
