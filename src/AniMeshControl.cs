/*
 * Drives a tagged, multi-part character by setting bool parameters on its Animator and by
 * switching which body-part meshes render and take collisions. Awake caches every tagged part and
 * the Animator. Update then runs RanAni each frame: once the idle loop is switched on, it counts
 * time with no touches while the camera is centred. After ten seconds it draws a random small
 * animation, starts it, tells the main camera, and turns off some colliders. Hand-drop handlers
 * swap the central mesh set for a right or left alternative set and back. Big animations start
 * only from the Stand7 state, and intro and outro clips are chosen at random.
 */
using UnityEngine;

public class AniMeshControl : MonoBehaviour
{
    //GameObject Tag
    private const string str_MainCamera = "MainCamera";
    private const string str_Body = "body";
    private const string str_Head = "head";
    private const string str_LHand = "lefthandtouch";
    private const string str_RHand = "righthandtouch";
    private const string str_LLeg = "legleft";
    private const string str_RLeg = "legright";
    private const string str_Hat1 = "hat1";
    private const string str_Hat3 = "hat3";
    private const string str_Hat4 = "hat4";
    private const string str_LHandC = "lefthand";
    private const string str_RHandC = "righthand";

    /// <summary>
    /// Tags of the alternative part set shown while the right hand is down. The central parts are
    /// hidden at that time, and this set has no right hand of its own.
    /// </summary>
    private const string str_Body2Right = "body2right";
    private const string str_Head2Right = "head2right";
    private const string str_LHand2Right = "lefthand2right";
    private const string str_LLeg2Right = "legleft2right";
    private const string str_RLeg2Right = "legright2right";
    private const string str_Hat12Right = "hat12right";
    private const string str_Hat32Right = "hat32right";
    private const string str_Hat42Right = "hat42right";

    /// <summary>
    /// Tags of the alternative part set shown while the left hand is down. This set has no left
    /// hand.
    /// </summary>
    private const string str_Body3Left = "body3left";
    private const string str_Head3Left = "head3left";
    private const string str_RHand3Left = "righthand3left";
    private const string str_LLeg3Left = "legleft3left";
    private const string str_RLeg3Left = "legright3left";
    private const string str_Hat13Left = "hat13left";
    private const string str_Hat33Left = "hat33left";
    private const string str_Hat43Left = "hat43left";

    //Parameter for Animator
    private const string str_DownLeftHand = "DownLeftHand";
    private const string str_DownRightHand = "DownRightHand";
    private const string str_RstTakeLeftHand = "RstTakeLeftHand";
    private const string str_RstTakeRightHand = "RstTakeRightHand";
    private const string str_InHead = "InHead";
    private const string str_OutHead = "OutHead";
    private const string str_InBody = "InBody";
    private const string str_OutBody = "OutBody";
    private const string str_InLeg = "InLeg";
    private const string str_OutLeg = "OutLeg";

    //总Animator
    private const string str_ToSmallBF = "ToSmallBF";
    private const string str_ToSmallStand = "ToSmallStand";
    private const string str_ToSmallThink = "ToSmallThink";
    private const string str_ToBigDance = "ToBigDance";
    private const string str_ToBigOneStand = "ToBigOneStand";
    private const string str_ToBigToBack = "ToBigToBack";
    private const string str_ToSmallApplaud = "ToSmallApplaud";
    private const string str_ToSmallSway = "ToSmallSway";
    private const string str_ToSmallSeeMan = "ToSmallSeeMan";
    private const string str_ToSmallBoxing = "ToSmallBoxing";
    private const string str_ToSmallGNight = "ToSmallGNight";

    //结束Animator
    private const string str_ToOutBye = "ToOutBye";
    private const string str_ToOutNoAway = "ToOutNoAway";
    private const string str_ToInBow = "ToInBow";
    private const string str_ToInHello = "ToInHello";

    //Setting
    private const string str_SetCartoonWatieTime = "SetCartoonWatieTime";

    //---不同的动作状态---
    //从默认为0开始
    //Script跳转Animator时，从随机动作为默认0开始；
    private const int it_RanNoAni = 0;
    //Script跳转Animator时，有8种唤醒；
    private const int it_RanSmallBF = 1;
    private const int it_RanSmallSD = 2;
    private const int it_RanSmallTK = 3;
    private const int it_RanSmallAP = 4;
    private const int it_RanSmallSW = 5;
    private const int it_RanSmallSM = 6;
    private const int it_RanSmallBO = 7;
    private const int it_RanSmallGN = 8;
    /// <summary>
    /// This is the exclusive upper bound passed to Random.Range(int, int), so random draws fall in
    /// 1..8. Because the big dance shares the value 9, the big animations can never be picked at
    /// random.
    /// </summary>
    private const int it_RanNum = 9;
    private const int it_RanBigDance = 9;
    private const int it_RanBigOneS = 10;
    private const int it_RanBigToBack = 11;
    /// <summary>
    /// Idle threshold in seconds. RanAni compares the accumulated no-touch time against it with a
    /// strict greater-than.
    /// </summary>
    private const float ft_TimeToRanAni = 10f;//此值大於0.5+0.5+1+2+首尾动作();
    /// <summary>
    /// Name of the Animator state checked on layer 0 before a big animation may start.
    /// </summary>
    private const string str_Stand = "Stand7";

    //开关场动画 修改 5 //修改 地方：RstInAni()ToInBow/ToInHello；
    //修改 地方：RstOutAni()ToOutBye/ToOutNoAway；
    private const int it_OutCartoonCount = 2;
    private const int it_OutBye = 0;
    private const int it_OutNoAway = 1;
    private const int it_InCartoonCount = 2;
    private const int it_InBow = 0;
    private const int it_InHello = 1;

    //自定义变量
    private GameObject MainCamera;
    //活动组件
    private GameObject ColorManBody;
    private GameObject ColorManHead;
    private GameObject ColorManLeftHand;
    private GameObject ColorManRightHand;
    private GameObject ColorManLeftLeg;
    private GameObject ColorManRightLeg;
    private GameObject ColorManHat1;
    private GameObject ColorManHat3;
    private GameObject ColorManHat4;

    //右手点遮挡部件
    private GameObject ColorManBody2Right;
    private GameObject ColorManHead2Right;
    private GameObject ColorManLeftHand2Right;
    private GameObject ColorManLeftLeg2Right;
    private GameObject ColorManRightLeg2Right;
    private GameObject ColorManHat12Right;
    private GameObject ColorManHat32Right;
    private GameObject ColorManHat42Right;

    //左手点遮挡部件
    private GameObject ColorManBody3Left;
    private GameObject ColorManHead3Left;
    private GameObject ColorManRightHand3Left;
    private GameObject ColorManLeftLeg3Left;
    private GameObject ColorManRightLeg3Left;
    private GameObject ColorManHat13Left;
    private GameObject ColorManHat33Left;
    private GameObject ColorManHat43Left;

    //隐藏手
    private GameObject ColorManLHandControl;
    private GameObject ColorManRHandControl;


    //Animation On Main man
    Animator animator_ColorMan;
    /// <summary>
    /// Gates the whole idle loop and starts out false. In this class RstInAni is the only caller
    /// that sets it true, and PlayOutCartoon sets it false.
    /// </summary>
    private bool bl_StartRanAni = false;
    /// <summary>
    /// When false, RanAni stops idle animations every frame and keeps the timer at zero. It is
    /// changed only through SetNowCameraCenter.
    /// </summary>
    private bool bl_CameraInCenter = true;
    /// <summary>
    /// Seconds accumulated with no touch and a centred camera. It resets on any touch, on a random
    /// draw, and in the big-animation methods.
    /// </summary>
    private float ft_TimeNoTouch = 0;
    /// <summary>
    /// Pending random choice. Zero means none. A draw of 1..8 is consumed on the next frame and
    /// then set back to zero.
    /// </summary>
    private int it_RanAni = 0;

    // Use this for initialization
    void Awake()
    {
        //物体
        MainCamera = GameObject.FindGameObjectWithTag(str_MainCamera);
        ColorManBody = GameObject.FindGameObjectWithTag(str_Body);
        ColorManHead = GameObject.FindGameObjectWithTag(str_Head);
        ColorManLeftHand = GameObject.FindGameObjectWithTag(str_LHand);
        ColorManRightHand = GameObject.FindGameObjectWithTag(str_RHand);
        ColorManLeftLeg = GameObject.FindGameObjectWithTag(str_LLeg);
        ColorManRightLeg = GameObject.FindGameObjectWithTag(str_RLeg);

        ColorManLHandControl = GameObject.FindGameObjectWithTag(str_LHandC);
        ColorManRHandControl = GameObject.FindGameObjectWithTag(str_RHandC);

        ColorManHat1 = GameObject.FindGameObjectWithTag(str_Hat1);
        ColorManHat3 = GameObject.FindGameObjectWithTag(str_Hat3);
        ColorManHat4 = GameObject.FindGameObjectWithTag(str_Hat4);

        ColorManBody2Right = GameObject.FindGameObjectWithTag(str_Body2Right);
        ColorManHead2Right = GameObject.FindGameObjectWithTag(str_Head2Right);
        ColorManLeftHand2Right = GameObject.FindGameObjectWithTag(str_LHand2Right);
        ColorManLeftLeg2Right = GameObject.FindGameObjectWithTag(str_LLeg2Right);
        ColorManRightLeg2Right = GameObject.FindGameObjectWithTag(str_RLeg2Right);
        ColorManHat12Right = GameObject.FindGameObjectWithTag(str_Hat12Right);
        ColorManHat32Right = GameObject.FindGameObjectWithTag(str_Hat32Right);
        ColorManHat42Right = GameObject.FindGameObjectWithTag(str_Hat42Right);

        ColorManBody3Left = GameObject.FindGameObjectWithTag(str_Body3Left);
        ColorManHead3Left = GameObject.FindGameObjectWithTag(str_Head3Left);
        ColorManRightHand3Left = GameObject.FindGameObjectWithTag(str_RHand3Left);
        ColorManLeftLeg3Left = GameObject.FindGameObjectWithTag(str_LLeg3Left);
        ColorManRightLeg3Left = GameObject.FindGameObjectWithTag(str_RLeg3Left);
        ColorManHat13Left = GameObject.FindGameObjectWithTag(str_Hat13Left);
        ColorManHat33Left = GameObject.FindGameObjectWithTag(str_Hat33Left);
        ColorManHat43Left = GameObject.FindGameObjectWithTag(str_Hat43Left);

        // The Animator must sit on the same GameObject as this script. Every SetBool call in the
        // class goes through this field.
        animator_ColorMan = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // Runs the idle loop every frame. RanAni itself does nothing while bl_StartRanAni is
        // false.
        RanAni();
    }

    //Mesh状态控制
    //与主人碰撞管理有关
    private void SetMeshCollider(bool enabled)//对中间人控制：可隐藏；
    {
        // Covers the six touchable parts only. The hats and the hand-control objects keep their
        // own collider state.
        ColorManBody.GetComponent<MeshCollider>().enabled = enabled;
        ColorManHead.GetComponent<MeshCollider>().enabled = enabled;
        ColorManLeftHand.GetComponent<MeshCollider>().enabled = enabled;
        ColorManRightHand.GetComponent<MeshCollider>().enabled = enabled;
        ColorManLeftLeg.GetComponent<MeshCollider>().enabled = enabled;
        ColorManRightLeg.GetComponent<MeshCollider>().enabled = enabled;
    }
    /// <summary>
    /// Head and both hands only, so the body and legs stay touchable. RanAni calls it with false
    /// for the good-night animation.
    /// </summary>
    private void SetTopBodyMesh(bool enabled)   //对除身体外的控制
    {
        ColorManHead.GetComponent<MeshCollider>().enabled = enabled;
        ColorManLeftHand.GetComponent<MeshCollider>().enabled = enabled;
        ColorManRightHand.GetComponent<MeshCollider>().enabled = enabled;
    }
    /// <summary>
    /// Same effect as SetTopBodyMesh(true).
    /// </summary>
    private void RstTopBodyMesh()   //对除身体外的控制
    {
        ColorManHead.GetComponent<MeshCollider>().enabled = true;
        ColorManLeftHand.GetComponent<MeshCollider>().enabled = true;
        ColorManRightHand.GetComponent<MeshCollider>().enabled = true;
    }
    /// <summary>
    /// Called with false by several idle animations and by SetAniInBody. It is called with true by
    /// RstAniOutBody.
    /// </summary>
    private void SetTwoHandsMesh(bool enabled)  //对手的控制
    {
        ColorManLeftHand.GetComponent<MeshCollider>().enabled = enabled;
        ColorManRightHand.GetComponent<MeshCollider>().enabled = enabled;
    }
    private void RstTwoHandsMeshIni()
    {
        ColorManLeftHand.GetComponent<MeshCollider>().enabled = true;
        ColorManRightHand.GetComponent<MeshCollider>().enabled = true;
    }
    private void RstMeshIni()   //对全体的控制
    {
        SetMeshCollider(true);
    }
    private void NoMesh()   //对全体的控制，一般情况下不可对此操作；
    {
        SetMeshCollider(false);
    }
    //右/左手控制，此碰撞体与touch作用的碰撞体区分开；
    private void SetRightHandCollider(bool enabled)
    {
        // The right-hand control object has its own collider, separate from the touch collider on
        // the right hand part. Only DRightHandFinished enables it and only DRightHandRst disables
        // it.
        ColorManRHandControl.GetComponent<MeshCollider>().enabled = enabled;
    }
    private void SetLeftHandCollider(bool enabled)
    {
        ColorManLHandControl.GetComponent<MeshCollider>().enabled = enabled;
    }

    //Mesh状态4个
    //放下右手完毕
    private void DRightHandFinished()
    {
        // The order swaps the whole figure. First all six central colliders and the central
        // renderers go off. Then the right-hand control renderer and the eight right-set renderers
        // come on, the hand-control collider is enabled, and DownRightHand is cleared so the bool
        // is false once the drop has completed.
        SetMeshCollider(false);
        SetCenterManRenderer(false);
        ColorManRHandControl.GetComponent<SkinnedMeshRenderer>().enabled = true;
        ColorManBody2Right.GetComponent<SkinnedMeshRenderer>().enabled = true;
        ColorManHead2Right.GetComponent<SkinnedMeshRenderer>().enabled = true;
        ColorManLeftHand2Right.GetComponent<SkinnedMeshRenderer>().enabled = true;
        ColorManLeftLeg2Right.GetComponent<SkinnedMeshRenderer>().enabled = true;
        ColorManRightLeg2Right.GetComponent<SkinnedMeshRenderer>().enabled = true;
        ColorManHat12Right.GetComponent<SkinnedMeshRenderer>().enabled = true;
        ColorManHat32Right.GetComponent<SkinnedMeshRenderer>().enabled = true;
        ColorManHat42Right.GetComponent<SkinnedMeshRenderer>().enabled = true;

        SetRightHandCollider(true);
        SetAniDownRightHand(false);
    }
    //放下左手完毕
    private void DLeftHandFinished()
    {
        // Mirror of DRightHandFinished for the left side. It shows the left set with its right
        // hand and clears DownLeftHand.
        SetMeshCollider(false);
        SetCenterManRenderer(false);
        ColorManLHandControl.GetComponent<SkinnedMeshRenderer>().enabled = true;
        ColorManBody3Left.GetComponent<SkinnedMeshRenderer>().enabled = true;
        ColorManHead3Left.GetComponent<SkinnedMeshRenderer>().enabled = true;
        ColorManRightHand3Left.GetComponent<SkinnedMeshRenderer>().enabled = true;
        ColorManLeftLeg3Left.GetComponent<SkinnedMeshRenderer>().enabled = true;
        ColorManRightLeg3Left.GetComponent<SkinnedMeshRenderer>().enabled = true;
        ColorManHat13Left.GetComponent<SkinnedMeshRenderer>().enabled = true;
        ColorManHat33Left.GetComponent<SkinnedMeshRenderer>().enabled = true;
        ColorManHat43Left.GetComponent<SkinnedMeshRenderer>().enabled = true;

        SetLeftHandCollider(true);
        SetAniDownLeftHand(false);
    }
    //回归右手完毕
    private void DRightHandRst()
    {
        // Undoes DRightHandFinished. It clears both right-hand bools, hides the control object and
        // the right set, then shows the central renderers and re-enables all six central
        // colliders. Colliders that an idle animation had turned off come back on here as well.
        SetAniDownRightHand(false);
        RstAniDownRightHand(false);
        SetRightHandCollider(false);
        ColorManRHandControl.GetComponent<SkinnedMeshRenderer>().enabled = false;
        ColorManBody2Right.GetComponent<SkinnedMeshRenderer>().enabled = false;
        ColorManHead2Right.GetComponent<SkinnedMeshRenderer>().enabled = false;
        ColorManLeftHand2Right.GetComponent<SkinnedMeshRenderer>().enabled = false;
        ColorManLeftLeg2Right.GetComponent<SkinnedMeshRenderer>().enabled = false;
        ColorManRightLeg2Right.GetComponent<SkinnedMeshRenderer>().enabled = false;
        ColorManHat12Right.GetComponent<SkinnedMeshRenderer>().enabled = false;
        ColorManHat32Right.GetComponent<SkinnedMeshRenderer>().enabled = false;
        ColorManHat42Right.GetComponent<SkinnedMeshRenderer>().enabled = false;

        SetCenterManRenderer(true);
        SetMeshCollider(true);
    }
    //回归左手完毕
    private void DLeftHandRst()
    {
        // Mirror of DRightHandRst for the left side.
        SetAniDownLeftHand(false);
        RstAniDownLeftHand(false);
        SetLeftHandCollider(false);
        ColorManLHandControl.GetComponent<SkinnedMeshRenderer>().enabled = false;
        ColorManBody3Left.GetComponent<SkinnedMeshRenderer>().enabled = false;
        ColorManHead3Left.GetComponent<SkinnedMeshRenderer>().enabled = false;
        ColorManRightHand3Left.GetComponent<SkinnedMeshRenderer>().enabled = false;
        ColorManLeftLeg3Left.GetComponent<SkinnedMeshRenderer>().enabled = false;
        ColorManRightLeg3Left.GetComponent<SkinnedMeshRenderer>().enabled = false;
        ColorManHat13Left.GetComponent<SkinnedMeshRenderer>().enabled = false;
        ColorManHat33Left.GetComponent<SkinnedMeshRenderer>().enabled = false;
        ColorManHat43Left.GetComponent<SkinnedMeshRenderer>().enabled = false;

        SetCenterManRenderer(true);
        SetMeshCollider(true);
    }

    //*****方法部分*****
    //Animation部件
    //与Animation部件有关的方法：10个
    //Animation on Hands:4
    private void SetAniDownLeftHand(bool blToSet)
    {
        // These four write the hand bools directly. DRightHandRst and DLeftHandRst clear both
        // bools of their side.
        animator_ColorMan.SetBool(str_DownLeftHand, blToSet);
    }
    private void SetAniDownRightHand(bool blToSet)
    {
        animator_ColorMan.SetBool(str_DownRightHand, blToSet);
    }
    private void RstAniDownLeftHand(bool blToSet)
    {
        animator_ColorMan.SetBool(str_RstTakeLeftHand, blToSet);
    }
    private void RstAniDownRightHand(bool blToSet)
    {
        animator_ColorMan.SetBool(str_RstTakeRightHand, blToSet);
    }
    //Animation on Head:2
    private void SetAniInHead(bool blToSet)
    {
        animator_ColorMan.SetBool(str_InHead, blToSet);

    }
    private void RstAniOutHead(bool blToSet)
    {
        animator_ColorMan.SetBool(str_OutHead, blToSet);
    }
    //Animation on Body:2
    private void SetAniInBody(bool blToSet)
    {
        // Setting true also turns off both hand colliders. Setting false leaves the colliders as
        // they are, so they stay off until RstAniOutBody(true) or another reset turns them back
        // on.
        animator_ColorMan.SetBool(str_InBody, blToSet);
        if (blToSet == true)
        {
            SetTwoHandsMesh(false);
        }
        else { }
    }
    private void RstAniOutBody(bool blToSet)
    {
        // Setting true re-enables both hand colliders, which pairs with SetAniInBody(true).
        // Setting false only writes the bool.
        animator_ColorMan.SetBool(str_OutBody, blToSet);
        if (blToSet == true)
        {
            SetTwoHandsMesh(true);
        }
        else { }
    }
    //Animation on Leg:2
    private void SetAniInLeg(bool blToSet)
    {
        animator_ColorMan.SetBool(str_InLeg, blToSet);

    }
    private void RstAniOutLeg(bool blToSet)
    {
        animator_ColorMan.SetBool(str_OutLeg, blToSet);
    }

    //响应选中部位的Animation
    //rawAni动画:8个；
    private void SetAniToSmallBF(bool blToSet)//修改 地方：RanAni()
    {
        // Each of the eight small setters writes a single bool. StartAni and StopAni combine them
        // so that only one small bool is true at a time.
        animator_ColorMan.SetBool(str_ToSmallBF, blToSet);
    }
    private void SetAniToSmallStand(bool blToSet)//修改 地方：RanAni()
    {
        animator_ColorMan.SetBool(str_ToSmallStand, blToSet);
    }
    private void SetAniToSmallThink(bool blToSet)//修改 地方：RanAni()
    {
        animator_ColorMan.SetBool(str_ToSmallThink, blToSet);
    }
    private void SetAniToSmallApplaud(bool blToSet)//修改 地方：RanAni()
    {
        animator_ColorMan.SetBool(str_ToSmallApplaud, blToSet);
    }
    private void SetAniToSmallSway(bool blToSet)//修改 地方：RanAni()
    {
        animator_ColorMan.SetBool(str_ToSmallSway, blToSet);
    }
    private void SetAniToSmallSeeMan(bool blToSet)//修改 地方：RanAni()
    {
        animator_ColorMan.SetBool(str_ToSmallSeeMan, blToSet);
    }
    private void SetAniToSmallBoxing(bool blToSet)//修改 地方：RanAni()
    {
        animator_ColorMan.SetBool(str_ToSmallBoxing, blToSet);
    }
    private void SetAniToSmallGNight(bool blToSet)//修改 地方：RanAni()
    {
        animator_ColorMan.SetBool(str_ToSmallGNight, blToSet);
    }
    /// <summary>
    /// The big setters are driven by StartAni, StopAni(int), StopAniAll and the SetAniNo helpers.
    /// </summary>
    private void SetAniToBigDance(bool blToSet)
    {
        animator_ColorMan.SetBool(str_ToBigDance, blToSet);
    }
    private void SetAniToBigOneStand(bool blToSet)
    {
        animator_ColorMan.SetBool(str_ToBigOneStand, blToSet);
    }
    private void SetAniToBigToBack(bool blToSet)
    {
        animator_ColorMan.SetBool(str_ToBigToBack, blToSet);
    }

    /// <summary>
    /// Outro bools. PlayOutCartoon sets one of them, and RstOutAni clears both.
    /// </summary>
    private void SetAniToOutBye(bool blToSet)//修改 地方：PlayOutCartoon()
    {
        animator_ColorMan.SetBool(str_ToOutBye, blToSet);
    }
    private void SetAniToOutNoAway(bool blToSet)//修改 地方：PlayOutCartoon()
    {
        animator_ColorMan.SetBool(str_ToOutNoAway, blToSet);
    }

    private void SetAniToInBow(bool blToSet)
    {
        animator_ColorMan.SetBool(str_ToInBow, blToSet);
    }
    private void SetAniToInHello(bool blToSet)
    {
        animator_ColorMan.SetBool(str_ToInHello, blToSet);
    }
    //Animation方法——完！




    private void SetNowCameraCenter(bool blToSet)
    {
        // Passing false makes RanAni treat every frame as interrupted, so idle animations are
        // stopped and the timer stays at zero until it is set back to true.
        bl_CameraInCenter = blToSet;
    }
    private void StopAni()
    {
        SetAniToSmallStand(false);
        SetAniToSmallThink(false);
        SetAniToSmallApplaud(false);
        SetAniToSmallSway(false);
        SetAniToSmallSeeMan(false);
        SetAniToSmallBoxing(false);
        SetAniToSmallGNight(false);
        SetAniToSmallBF(false);
    }
    /// <summary>
    /// Clears the small bools plus the two big bools other than the one named. For example,
    /// StopAni(10) clears BigDance and BigToBack but keeps BigOneStand. Any other number clears
    /// only the small bools.
    /// </summary>
    private void StopAni(int BigAniNum)
    {
        SetAniToSmallStand(false);
        SetAniToSmallThink(false);
        SetAniToSmallApplaud(false);
        SetAniToSmallSway(false);
        SetAniToSmallSeeMan(false);
        SetAniToSmallBoxing(false);
        SetAniToSmallGNight(false);
        SetAniToSmallBF(false);
        switch (BigAniNum)
        {
            case it_RanBigDance:
                SetAniToBigOneStand(false);
                SetAniToBigToBack(false);
                break;
            case it_RanBigOneS:
                SetAniToBigDance(false);
                SetAniToBigToBack(false);
                break;
            case it_RanBigToBack:
                SetAniToBigDance(false);
                SetAniToBigOneStand(false);
                break;
            default: break;
        }

    }
    /// <summary>
    /// Sets exactly one bool true after clearing its rivals. Small cases (1..8) clear the other
    /// seven small bools but never touch the big ones. Big cases (9..11) clear all eight small
    /// bools and the other two big bools. Zero and out-of-range values change nothing.
    /// </summary>
    private void StartAni(int AniNum)
    {
        switch (AniNum)
        {
            case it_RanSmallBF:
                SetAniToSmallStand(false);
                SetAniToSmallThink(false);
                SetAniToSmallApplaud(false);
                SetAniToSmallSway(false);
                SetAniToSmallSeeMan(false);
                SetAniToSmallBoxing(false);
                SetAniToSmallGNight(false);
                SetAniToSmallBF(true);
                break;
            case it_RanSmallSD:
                SetAniToSmallBF(false);
                SetAniToSmallThink(false);
                SetAniToSmallApplaud(false);
                SetAniToSmallSway(false);
                SetAniToSmallSeeMan(false);
                SetAniToSmallBoxing(false);
                SetAniToSmallGNight(false);
                SetAniToSmallStand(true);
                break;
            case it_RanSmallTK:
                SetAniToSmallBF(false);
                SetAniToSmallStand(false);
                SetAniToSmallApplaud(false);
                SetAniToSmallSway(false);
                SetAniToSmallSeeMan(false);
                SetAniToSmallBoxing(false);
                SetAniToSmallGNight(false);
                SetAniToSmallThink(true);
                break;
            case it_RanSmallAP:
                SetAniToSmallBF(false);
                SetAniToSmallStand(false);
                SetAniToSmallThink(false);
                SetAniToSmallSway(false);
                SetAniToSmallSeeMan(false);
                SetAniToSmallBoxing(false);
                SetAniToSmallGNight(false);
                SetAniToSmallApplaud(true);
                break;
            case it_RanSmallSW:
                SetAniToSmallBF(false);
                SetAniToSmallStand(false);
                SetAniToSmallThink(false);
                SetAniToSmallApplaud(false);
                SetAniToSmallSeeMan(false);
                SetAniToSmallBoxing(false);
                SetAniToSmallGNight(false);
                SetAniToSmallSway(true);
                break;
            case it_RanSmallSM:
                SetAniToSmallBF(false);
                SetAniToSmallStand(false);
                SetAniToSmallThink(false);
                SetAniToSmallApplaud(false);
                SetAniToSmallSway(false);
                SetAniToSmallBoxing(false);
                SetAniToSmallGNight(false);
                SetAniToSmallSeeMan(true);
                break;
            case it_RanSmallBO:
                SetAniToSmallBF(false);
                SetAniToSmallStand(false);
                SetAniToSmallThink(false);
                SetAniToSmallApplaud(false);
                SetAniToSmallSway(false);
                SetAniToSmallSeeMan(false);
                SetAniToSmallGNight(false);
                SetAniToSmallBoxing(true);
                break;
            case it_RanSmallGN:
                SetAniToSmallBF(false);
                SetAniToSmallStand(false);
                SetAniToSmallThink(false);
                SetAniToSmallApplaud(false);
                SetAniToSmallSway(false);
                SetAniToSmallSeeMan(false);
                SetAniToSmallBoxing(false);
                SetAniToSmallGNight(true);
                break;
            case it_RanBigDance:
                SetAniToSmallBF(false);
                SetAniToSmallStand(false);
                SetAniToSmallThink(false);
                SetAniToSmallApplaud(false);
                SetAniToSmallSway(false);
                SetAniToSmallSeeMan(false);
                SetAniToSmallBoxing(false);
                SetAniToSmallGNight(false);
                SetAniToBigOneStand(false);
                SetAniToBigToBack(false);

                SetAniToBigDance(true);
                break;
            case it_RanBigOneS:
                SetAniToSmallBF(false);
                SetAniToSmallStand(false);
                SetAniToSmallThink(false);
                SetAniToSmallApplaud(false);
                SetAniToSmallSway(false);
                SetAniToSmallSeeMan(false);
                SetAniToSmallBoxing(false);
                SetAniToSmallGNight(false);
                SetAniToBigDance(false);
                SetAniToBigToBack(false);

                SetAniToBigOneStand(true);
                break;
            case it_RanBigToBack:
                SetAniToSmallBF(false);
                SetAniToSmallStand(false);
                SetAniToSmallThink(false);
                SetAniToSmallApplaud(false);
                SetAniToSmallSway(false);
                SetAniToSmallSeeMan(false);
                SetAniToSmallBoxing(false);
                SetAniToSmallGNight(false);
                SetAniToBigDance(false);
                SetAniToBigOneStand(false);

                SetAniToBigToBack(true);
                break;
            default: break;
        }
    }
    /// <summary>
    /// Shows or hides the six central parts plus the three hats. This is a wider set than
    /// SetMeshCollider, which leaves the hats out.
    /// </summary>
    private void SetCenterManRenderer(bool blToSet)
    {
        ColorManBody.GetComponent<SkinnedMeshRenderer>().enabled = blToSet;
        ColorManHead.GetComponent<SkinnedMeshRenderer>().enabled = blToSet;
        ColorManLeftHand.GetComponent<SkinnedMeshRenderer>().enabled = blToSet;
        ColorManRightHand.GetComponent<SkinnedMeshRenderer>().enabled = blToSet;
        ColorManLeftLeg.GetComponent<SkinnedMeshRenderer>().enabled = blToSet;
        ColorManRightLeg.GetComponent<SkinnedMeshRenderer>().enabled = blToSet;
        ColorManHat1.GetComponent<SkinnedMeshRenderer>().enabled = blToSet;
        ColorManHat3.GetComponent<SkinnedMeshRenderer>().enabled = blToSet;
        ColorManHat4.GetComponent<SkinnedMeshRenderer>().enabled = blToSet;
    }
    /// <summary>
    /// Runs in two stages across frames. Suppose the loop is on and no one touches the screen: at
    /// 60 fps the timer grows by about 0.0167 s per frame. The first frame it passes 10, a value
    /// from 1..8 is drawn and the timer resets. Say the draw is 3: on the next frame StartAni(3)
    /// runs, the camera is messaged, all six colliders go off, and the choice returns to zero.
    /// </summary>
    private void RanAni()//修改 地方：StopAni();StartAni();
    {
        //开关
        if (bl_StartRanAni)
        {
            // A touch or an off-centre camera lands in the else branch on every such frame. That
            // branch clears a choice drawn on the previous frame before the switch below can start
            // it.
            if (Input.touchCount == 0 && bl_CameraInCenter)
            {
                ft_TimeNoTouch += Time.deltaTime;
            }
            else
            {
                StopAni();
                it_RanAni = it_RanNoAni;
                ft_TimeNoTouch = 0;
            }
            //For 动画 if
            if (it_RanAni != it_RanNoAni)//0 no random
            {
                // Every case starts its animation, messages the main camera, then clears the
                // choice so the animation starts only once per draw.
                switch (it_RanAni)
                {
                    case it_RanSmallBF:
                        StartAni(it_RanSmallBF);
                        // SendMessage calls a method of this name on each MonoBehaviour of the
                        // camera object. With the default options, Unity logs an error if none of
                        // them has it.
                        MainCamera.SendMessage(str_SetCartoonWatieTime);
                        it_RanAni = it_RanNoAni;
                        break;
                    case it_RanSmallSD:
                        //hand off
                        StartAni(it_RanSmallSD);
                        MainCamera.SendMessage(str_SetCartoonWatieTime);
                        SetTwoHandsMesh(false);
                        it_RanAni = it_RanNoAni;
                        break;
                    case it_RanSmallTK:
                        //hand off +
                        StartAni(it_RanSmallTK);
                        MainCamera.SendMessage(str_SetCartoonWatieTime);
                        // Unlike the other idle cases, thinking turns off all six central
                        // colliders, not just the hands.
                        SetMeshCollider(false);
                        it_RanAni = it_RanNoAni;
                        break;
                    case it_RanSmallAP:
                        //hand off
                        StartAni(it_RanSmallAP);
                        MainCamera.SendMessage(str_SetCartoonWatieTime);
                        SetTwoHandsMesh(false);
                        it_RanAni = it_RanNoAni;
                        break;
                    case it_RanSmallSW:
                        //hand off
                        StartAni(it_RanSmallSW);
                        MainCamera.SendMessage(str_SetCartoonWatieTime);
                        SetTwoHandsMesh(false);
                        it_RanAni = it_RanNoAni;
                        break;
                    case it_RanSmallSM:
                        //hand off
                        StartAni(it_RanSmallSM);
                        MainCamera.SendMessage(str_SetCartoonWatieTime);
                        SetTwoHandsMesh(false);
                        it_RanAni = it_RanNoAni;
                        break;
                    case it_RanSmallBO:
                        //hand off
                        StartAni(it_RanSmallBO);
                        MainCamera.SendMessage(str_SetCartoonWatieTime);
                        SetTwoHandsMesh(false);
                        it_RanAni = it_RanNoAni;
                        break;
                    case it_RanSmallGN:
                        //top off
                        StartAni(it_RanSmallGN);
                        MainCamera.SendMessage(str_SetCartoonWatieTime);
                        // Good-night turns off the head and hand colliders but keeps the body and
                        // legs touchable.
                        SetTopBodyMesh(false);
                        it_RanAni = it_RanNoAni;
                        break;

                    default:
                        // Resets any value outside 1..8 to zero, so a stray value cannot stay
                        // pending.
                        it_RanAni = it_RanNoAni;
                        break;
                }
            }
            else if (ft_TimeNoTouch > ft_TimeToRanAni && it_RanAni == it_RanNoAni)
            {
                //进入else；为实现无限循环；
                //ft_TimeToRanAni为常数，一般情况下是10秒；
                it_RanAni = UnityEngine.Random.Range(it_RanSmallBF, it_RanNum);//9
                ft_TimeNoTouch = 0;//允许判断完毕，会响应一次时间的响应；时间不够会马上恢复；
            }
            else
            {
                //it_RanAni == it_RanNoAni；
            }
        }
        else
        { }
    }
    private void BigDance()
    {
        // GetCurrentAnimatorStateInfo(0) reads layer 0. The dance starts only when that layer is
        // in the Stand7 state. In both branches any pending random choice is dropped and the idle
        // timer restarts.
        if (animator_ColorMan.GetCurrentAnimatorStateInfo(0).IsName(str_Stand))//if初始是真；
        {
            StartAni(it_RanBigDance);

            it_RanAni = it_RanNoAni;
            ft_TimeNoTouch = 0;
        }
        else
        {
            // This clears the small bools and the other two big bools but leaves BigDance itself
            // unchanged.
            StopAni(it_RanBigDance);
            it_RanAni = it_RanNoAni;
            ft_TimeNoTouch = 0;
        }
    }
    private void BigOneStand()
    {
        // Same pattern as BigDance with the one-stand bool. Outside Stand7, StopAni(10) clears the
        // other bools and keeps BigOneStand as it was.
        if (animator_ColorMan.GetCurrentAnimatorStateInfo(0).IsName(str_Stand))//if初始是真；
        {
            StartAni(it_RanBigOneS);

            it_RanAni = it_RanNoAni;
            ft_TimeNoTouch = 0;
        }
        else
        {
            StopAni(it_RanBigOneS);
            it_RanAni = it_RanNoAni;
            ft_TimeNoTouch = 0;
        }
    }
    private void BigToBack()
    {
        // Same pattern as BigDance with the to-back bool. Outside Stand7, StopAni(11) keeps
        // BigToBack as it was.
        if (animator_ColorMan.GetCurrentAnimatorStateInfo(0).IsName(str_Stand))//if初始是真；
        {
            StartAni(it_RanBigToBack);

            it_RanAni = it_RanNoAni;
            ft_TimeNoTouch = 0;
        }
        else
        {
            StopAni(it_RanBigToBack);
            it_RanAni = it_RanNoAni;
            ft_TimeNoTouch = 0;
        }
    }
    //Out/In cartoon动画:6个；
    private void PlayOutCartoon()
    {
        // Clears every small and big bool before the outro, so no idle or big animation is still
        // requested. The idle loop is then switched off, so RanAni neither counts nor draws until
        // RstInAni turns it back on.
        StopAniAll();
        //所有相关RanAni关闭;
        SetStartRanAni(false);

        // Returns 0 or 1, matching it_OutBye and it_OutNoAway.
        switch (UnityEngine.Random.Range(0, it_OutCartoonCount))
        {
            case it_OutBye:
                SetAniToOutBye(true);
                break;
            case it_OutNoAway:
                SetAniToOutNoAway(true);
                break;
            // Unreachable while the count is 2. It would fall back to the no-away outro.
            default:
                SetAniToOutNoAway(true);
                break;
        }
        //动画后续需要close所有方法；
    }
    private void PlayInCartoon()
    {
        // Clears the small and big bools but leaves bl_StartRanAni unchanged. The idle loop stays
        // off after an outro until RstInAni runs.
        StopAniAll();
        switch (UnityEngine.Random.Range(0, it_InCartoonCount))
        {
            case it_InBow:
                SetAniToInBow(true);
                break;
            case it_InHello:
                SetAniToInHello(true);
                break;
            // Unreachable while the count is 2. It would fall back to the hello intro.
            default:
                SetAniToInHello(true);
                break;
        }
        //动画结束后自动关闭动画，所以不需要close方法，而且也不可能在关场和开场的时候进行操作；
    }
    private void RstOutAni()
    {
        // Clears both outro bools only. It does not restart the idle loop.
        SetAniToOutBye(false);
        SetAniToOutNoAway(false);
    }
    private void RstInAni()
    {
        // Clears both intro bools, then enables the idle loop. This is the call in this class that
        // lets RanAni start counting.
        SetAniToInBow(false);
        SetAniToInHello(false);
        SetStartRanAni(true);
    }
    private void SetStartRanAni(bool bl_ToSet)
    {
        // Only RstInAni and PlayOutCartoon call this within the class.
        bl_StartRanAni = bl_ToSet;
    }
    /// <summary>
    /// Clears all eight small and three big bools. The hand, head, body, leg, intro and outro bools
    /// are untouched, and so is every collider.
    /// </summary>
    private void StopAniAll()
    {
        //Smalls
        SetAniToSmallBF(false);
        SetAniToSmallStand(false);
        SetAniToSmallThink(false);
        SetAniToSmallApplaud(false);
        SetAniToSmallSway(false);
        SetAniToSmallSeeMan(false);
        SetAniToSmallBoxing(false);
        SetAniToSmallGNight(false);
        //Bigs
        SetAniToBigOneStand(false);
        SetAniToBigToBack(false);
        SetAniToBigDance(false);
    }
    private void SetAniNoBigDance()
    {
        // Each of these three helpers clears a single big bool and nothing else.
        SetAniToBigDance(false);
    }
    private void SetAniNoBigOneStand()
    {
        SetAniToBigOneStand(false);
    }
    private void SetAniNoBigToBack()
    {
        SetAniToBigToBack(false);
    }

}
