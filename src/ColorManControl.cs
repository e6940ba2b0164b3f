/*
 * Turns the character model about the vertical axis with one-finger horizontal swipes, and eases
 * it back to a stored pose when asked. Each Update first runs the four reset steps, then reads
 * touch into ft_Rotate (degrees per frame), then checks for a big-animation trigger. LateUpdate
 * applies ft_Rotate about the model itself or about a fixed pivot near a hand or leg, chosen by
 * it_RotateState. While any reset flag is set, touch is ignored and ft_Rotate decays toward zero.
 * Private setters switch the mode and flags, and the hand resets report completion by SendMessage
 * to components on this GameObject.
 */
using UnityEngine;

public class ColorManControl : MonoBehaviour {

	private const float TouchYPos = 0.42f;
	/// <summary>
	/// These rotation modes are held in it_RotateState; value 1 has no case in LateUpdate, so it
	/// leaves the model still.
	/// </summary>
	private const int RotateCenter = 0;
	private const int RotateLeftHand = 2;
	private const int RotateRightHand = 3;
	private const int RotateLeftLeg = 4;
	private const int RotateRightLeg = 5;
	/// <summary>
	/// Yaw windows in degrees, compared against eulerAngles.y (0 to 360) plus the pending turn;
	/// both bounds are exclusive.
	/// </summary>
	private const int it_RotateMinRH = 110;
	private const int it_RotateMaxRH = 200;
	private const int it_RotateMinLH = 160;
	private const int it_RotateMaxLH = 250;
	private const int it_RotateMinRL = 0;
	private const int it_RotateMaxRL = 190;
	private const int it_RotateMinLL = 170;
	private const int it_RotateMaxLL = 360;

	private const string str_AniDownRH = "DownRightHand";
	private const string str_AniDownLH = "DownLeftHand";
	private const string str_AniRstRH = "RstTakeRightHand";
	private const string str_AniRstLH = "RstTakeLeftHand";
	private const string str_SetRHandCollider = "SetRightHandCollider";
	private const string str_SetLHandCollider = "SetLeftHandCollider";
	private const string str_SetMeshCollider = "SetMeshCollider";

	private const string str_CAniSetDownRightHand = "SetAniDownRightHand";
	private const string str_CAniRstDownRightHand = "RstAniDownRightHand";
	private const string str_CAniSetDownLeftHand = "SetAniDownLeftHand";
	private const string str_CAniRstDownLeftHand = "RstAniDownLeftHand";

	private const string str_CAniToBigDance = "BigDance";
	private const string str_CAniToBigOneS = "BigOneStand";
	private const string str_CAniToBigToBack = "BigToBack";
	private const int it_RanBigDance = 0;
	private const int it_RanBigOneS = 1;
	private const int it_RanBigToBack = 2;
	private const int it_BigAniCount = 3;

	public bool bl_CanRotate = true;
	private int it_RotateState;
	
	/// <summary>
	/// Signed turn per frame in degrees, written by TouchToMove and read by LateUpdate and
	/// RotateToBigDance.
	/// </summary>
	private float ft_Rotate;
	private float ft_time_NoTouch;
	private float ft_RotateYAngle;

	private bool bl_RotatePosToRight;
	private bool bl_RotatePosToLeft;
	private bool bl_ToCenterPos;
	private bool bl_RstRotate;
	private bool bl_CanRotateTouchYPos = true;
	private bool bl_CanBigAni = true;
	
	private Quaternion targetRotation;
	private Vector3 targetPosition;
	private Vector3 LeftHandRotatePos = new Vector3(0.05f, 0, -1.2f);
	private Vector3 RightHandRotatePos = new Vector3(-0.05f, 0, -1.2f);
	private Vector3 LeftLegRotatePos = new Vector3(0.35f, 0, 0);
	private Vector3 RightLegRotatePos = new Vector3(-0.35f, 0, 0);
	
	/// <summary>
	/// Degrees per second for RotateTowards; position easing uses a Lerp factor of 3 × deltaTime
	/// and snaps to the target once within 0.15 units.
	/// </summary>
	private float ft_RstRotatePosSpeed = 500;
	private float ft_RstPositionSpeed = 3;
	private float ft_RstPosDis = 0.15f;
	
	// Use this for initialization
	void Start () {	
		ft_RotateYAngle = this.gameObject.transform.rotation.eulerAngles.y;
		// The rotation at scene start becomes the target of every rotation reset, while the target
		// position is a fixed point.
		targetRotation = gameObject.transform.rotation;
		targetPosition = new Vector3(0.00164f, 0.3809f, 0);
	}
	
	// Update is called once per frame
	void Update () {
		 
		
		// Resets run before TouchToMove, so a flag they clear this frame lets touch be read in the
		// same frame.
		RstRotatePosToRight();
		RstRotatePosToLeft();
		ToCenterPos();
		RstRotate();
		TouchToMove();
		RotateToBigDance();	
	}

	void LateUpdate()
	{
		// Runs after every Update, so the turn uses this frame's ft_Rotate.
		if (bl_CanRotate) {
			switch (it_RotateState) {
			case RotateCenter: //0 -- 居中
				transform.Rotate (0, ft_Rotate, 0);
				break;
			case RotateLeftHand: //2 -- 左手
				RotateRoundLeftHand();
				break;
			case RotateRightHand: //3 -- 右手
				RotateRoundRightHand();
				break;
			case RotateLeftLeg: //4 -- 左脚
				RotateRoundLeftLeg();
				break;
			case RotateRightLeg: //5 -- 右脚
				RotateRoundRightLeg();
				break;
				default:
				break;
			}
		
			if(ft_time_NoTouch >= 10)
			{
				ft_time_NoTouch = 0f;
			}
		
		}
	}

	void RstPosition()
	{
		gameObject.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
	}
	void SetRotateState(int RotateState)
	{
		it_RotateState = RotateState;
	}
	void SetCanRotate(bool canRotate)
	{
		bl_CanRotate = canRotate;
	}
	void SetLimitTouchYPos(bool limitYPos)
	{
		bl_CanRotateTouchYPos = limitYPos;
	}

	void RotateRoundLeftHand()
	{

		ft_RotateYAngle = this.gameObject.transform.rotation.eulerAngles.y;
		
		// The sum is not wrapped or clamped, so a turn that would leave the window is refused for
		// that frame; for example, yaw 245 plus 6 gives 251, which is past the maximum of 250.
		if (ft_RotateYAngle + ft_Rotate < it_RotateMaxLH && ft_RotateYAngle + ft_Rotate > it_RotateMinLH) {
			gameObject.transform.RotateAround (LeftHandRotatePos, Vector3.up, ft_Rotate);
		}
	}

	void RotateRoundRightHand()
	{
		
		ft_RotateYAngle = this.gameObject.transform.rotation.eulerAngles.y;
		
		if (ft_RotateYAngle + ft_Rotate < it_RotateMaxRH && ft_RotateYAngle + ft_Rotate > it_RotateMinRH) {
			gameObject.transform.RotateAround (RightHandRotatePos, Vector3.up, ft_Rotate);
		}
	}

	void RotateRoundLeftLeg()
	{
		
		ft_RotateYAngle = this.gameObject.transform.rotation.eulerAngles.y;
		
		// With a maximum of 360, a turn past the 0/360 seam sums above 360 and is refused, so this
		// mode cannot cross that seam.
		if (ft_RotateYAngle + ft_Rotate < it_RotateMaxLL && ft_RotateYAngle + ft_Rotate > it_RotateMinLL) {
			transform.RotateAround (LeftLegRotatePos, Vector3.up, ft_Rotate);
		}
	}

	void RotateRoundRightLeg()
	{
		
		ft_RotateYAngle = this.gameObject.transform.rotation.eulerAngles.y;
		
		if (ft_RotateYAngle + ft_Rotate < it_RotateMaxRL && ft_RotateYAngle + ft_Rotate > it_RotateMinRL) {
			transform.RotateAround (RightLegRotatePos, Vector3.up, ft_Rotate);
		}
	}

	void RstRotatePosToRight()
	{

		// Runs only when exactly one of the two hand resets is requested; with both set, neither
		// moves.
		if (bl_RotatePosToRight && !bl_RotatePosToLeft) {
			
			if(Vector3.Distance (gameObject.transform.position, targetPosition) > ft_RstPosDis)
			{
				gameObject.transform.position = Vector3.Lerp (gameObject.transform.position, targetPosition, ft_RstPositionSpeed * Time.deltaTime);
			}
			else
			{
				gameObject.transform.position = targetPosition;
			}
			
			gameObject.transform.rotation = Quaternion.RotateTowards (gameObject.transform.rotation, targetRotation, ft_RstRotatePosSpeed * Time.deltaTime);
			
			// Unity's == on Quaternion and Vector3 compares approximately, and the snap above
			// makes position equality reachable. On completion the flag is cleared and the
			// down-hand messages go to components on this GameObject.
			if(gameObject.transform.rotation == targetRotation && gameObject.transform.position == targetPosition)
			{
				SendMessage(str_CAniSetDownRightHand, true);
				SendMessage(str_CAniRstDownRightHand, false);
				bl_RotatePosToRight = false;
			}
		}
	}
	
	void RstRotatePosToLeft()
	{

		if (bl_RotatePosToLeft && !bl_RotatePosToRight) {
			
			if(Vector3.Distance (gameObject.transform.position, targetPosition) > ft_RstPosDis)
			{
				gameObject.transform.position = Vector3.Lerp (gameObject.transform.position, targetPosition, ft_RstPositionSpeed * Time.deltaTime);
			}
			else
			{
				gameObject.transform.position = targetPosition;
			}
			
			gameObject.transform.rotation = Quaternion.RotateTowards (gameObject.transform.rotation, targetRotation, ft_RstRotatePosSpeed * Time.deltaTime);
			
			if(gameObject.transform.rotation == targetRotation && gameObject.transform.position == targetPosition)
			{
				SendMessage(str_CAniSetDownLeftHand, true);
				SendMessage(str_CAniRstDownLeftHand, false);
				bl_RotatePosToLeft = false;
			}
		}
	}

	void ToCenterPos()
	{
		if (bl_ToCenterPos) {
			
			// There is no snap here, so completion waits until the Lerp brings the position within
			// Vector3 equality tolerance.
			gameObject.transform.position = Vector3.Lerp (gameObject.transform.position, targetPosition, ft_RstPositionSpeed * Time.deltaTime);
			
			gameObject.transform.rotation = Quaternion.RotateTowards (gameObject.transform.rotation, targetRotation, ft_RstRotatePosSpeed * Time.deltaTime);
			
			if(gameObject.transform.rotation == targetRotation && gameObject.transform.position == targetPosition)
			{
				bl_ToCenterPos = false;
			}
		}
	}
	
	void RstRotate()
	{
		if (bl_RstRotate) {
			gameObject.transform.rotation = Quaternion.RotateTowards (gameObject.transform.rotation, targetRotation, ft_RstRotatePosSpeed * Time.deltaTime);
			
			if(gameObject.transform.rotation == targetRotation)
			{
				bl_RstRotate = false;
			}
		}
	}

	void SetRstRotatePosToRight(bool RstOrNot)
	{
		bl_RotatePosToRight = RstOrNot;		
	}

	void SetRstRotatePosToLeft(bool RstOrNot)
	{
		bl_RotatePosToLeft = RstOrNot;		
	}
	
	void SetToCenterPos()
	{
		bl_ToCenterPos = true;
	}
	
	void SetRstRotate()
	{
		bl_RstRotate = true;
	}

	void TouchToMove()
	{
		// A pending reset or bl_CanRotate being false sends control to the decay branch, so no new
		// swipe is read.
		if (Input.touchCount >= 1 && !bl_ToCenterPos && !bl_RotatePosToLeft && !bl_RotatePosToRight && !bl_RstRotate && bl_CanRotate) {
			ft_time_NoTouch = 0f;
			
			// When bl_CanRotateTouchYPos is false, only drags above 42% of screen height (measured
			// from the bottom) count; passing true to SetLimitTouchYPos lifts that limit.
			if (!bl_CanRotateTouchYPos) {
				if (Input.GetTouch (0).phase == TouchPhase.Moved) {
					if (Input.GetTouch (0).position.y > Screen.height * TouchYPos) {
						// For example, a 15-pixel drag in a 0.02 s frame gives 15 × 0.02 × -20 =
						// -6 degrees. A stationary finger leaves the last value in place, so the
						// model keeps turning.
						ft_Rotate = Input.GetTouch (0).deltaPosition.x * Time.deltaTime * -20f;
					}
				}
			} else {
				if (Input.GetTouch (0).phase == TouchPhase.Moved) {
					
					ft_Rotate = Input.GetTouch (0).deltaPosition.x * Time.deltaTime * -20f;
				}
			}
		} else {
			
			// Decays by one degree per frame, then drops to zero once within ±1; for example, 2.5
			// becomes 1.5, then 0.5, then 0.
			if (ft_Rotate - 1 > 0) {
				ft_Rotate--;
				ft_time_NoTouch += Time.deltaTime;
			} else if (ft_Rotate + 1 < 0) {
				ft_Rotate++;
				ft_time_NoTouch += Time.deltaTime;
			} else {
				ft_Rotate = 0f;
				ft_time_NoTouch += Time.deltaTime;
			}
		}
	}

	void RotateToBigDance()
	{
		if (bl_CanBigAni) {
			// Because ft_Rotate is per frame, only a fast swipe crosses ±30. Random.Range with int
			// arguments returns 0 to 2, which picks one animation message.
			if (ft_Rotate > 30 || ft_Rotate < -30) {
				switch (Random.Range (0, it_BigAniCount)) {
				case it_RanBigDance:
					SendMessage(str_CAniToBigDance);
					break;
				case it_RanBigOneS:
					SendMessage(str_CAniToBigOneS);
					break;
				case it_RanBigToBack:
					SendMessage(str_CAniToBigToBack);
					break;
				default:
					break;
				}
			
				// This re-arms only after ft_Rotate decays to exactly 0, so one swipe triggers at
				// most one big animation.
				bl_CanBigAni = false;
			}
		} else {
			if(ft_Rotate == 0)
			{
				bl_CanBigAni	=	true;
			}
		}
	}
}
