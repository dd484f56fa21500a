/*
 * Reads the chosen input source each frame and writes thrust and steering into the sibling
 * KartController. It mirrors both values into inspector fields and the child Animator, and offers
 * wrapper methods that other scripts call to spin, wiggle, jump, boost or penalise the kart. Debug
 * keys trigger the same actions when useDebugControls is set.
 */
using TouchControlsKit;

using UnityEngine;

public class PlayerKartContoller : MonoBehaviour
{
    public enum ControlsManage { Keyboard, Pad, Sticks, Wheel }

    public ControlsManage controlsManage;
    public float thrustCheck;
    public float steeringCheck;
    public bool raceStarted;

    [Space(10f)]
    public bool useDebugControls;

    KartController kart;

    Animator kartAnimator;

    [Space(10f)]
    public GameObject stickControls;
    public GameObject padControls;
    public GameObject wheelControls;

    void Awake()
    {
        kart = GetComponent<KartController>();
        kartAnimator = GetComponentInChildren<Animator>();

    }


    void Start()
    {

    }

    void Update()
    {
        #region Thrust/Break Execution of Methods

        // Thrust is only written once raceStarted is true; before that it keeps whatever value it
        // last had, while steering below is read in any state.
        if (raceStarted)
        {
            switch (controlsManage)
            {
                case ControlsManage.Keyboard:
                    kart.Thrust = Input.GetAxis("Vertical");
                    break;
                case ControlsManage.Pad:
                    // TCKInput reads an axis from a named touch control; each mode uses its own
                    // control names for thrust and steering.
                    kart.Thrust = TCKInput.GetAxis("DPad0", "Vertical");
                    break;
                case ControlsManage.Sticks:
                    kart.Thrust = TCKInput.GetAxis("Joystick0", "Vertical");
                    break;
                case ControlsManage.Wheel:
                    kart.Thrust = TCKInput.GetAxis("Joystick1", "Vertical");
                    break;
                default:
                    break;
            }
        }

        #endregion

        #region Steering Execution of Methods

        switch (controlsManage)
        {
            case ControlsManage.Keyboard:
                kart.Steering = Input.GetAxis("Horizontal");
                break;
            case ControlsManage.Pad:
                kart.Steering = TCKInput.GetAxis("DPad1", "Horizontal");
                break;
            case ControlsManage.Sticks:
                kart.Steering = TCKInput.GetAxis("Joystick2", "Horizontal");
                break;
            case ControlsManage.Wheel:
                kart.Steering = TCKInput.GetAxis("SteeringWheel0", "Horizontal");
                break;
            default:
                break;
        }

        #endregion

        // These are copies for viewing in the inspector; nothing here reads them back.
        thrustCheck = kart.Thrust;
        steeringCheck = kart.Steering;

        // The Animator gets raw thrust as Speed and steering as Direction each frame.
        kartAnimator.SetFloat("Speed", kart.Thrust);
        kartAnimator.SetFloat("Direction", kart.Steering);

        #region Test Input

        if (useDebugControls)
        {

            // Each key acts once per press, because GetKeyDown is true only in the frame the key
            // goes down.
            if (Input.GetKeyDown(KeyCode.S))

            {
                Spin(2);

            }

            if (Input.GetKeyDown(KeyCode.W))
            {
                Wiggle(2);
            }

            if (Input.GetKeyDown(KeyCode.J))
            {
                Jump(1);
            }

            if (Input.GetKeyDown(KeyCode.B))
            {
                kart.SpeedBoost();
            }

            if (Input.GetKeyDown(KeyCode.P))
            {
                kart.SpeedPenalty();
            }
        }
        #endregion
    }


    #region Methods Called From the Others Scripts

    public void Spin(float spinValue)
    {
        kart.Spin(spinValue);
    }

    public void Wiggle(float wiggleValue)
    {
        kart.Wiggle(wiggleValue);
    }

    /// <summary>
    /// Jumping needs positive thrust, so a braking, reversing or idle kart ignores the call without
    /// firing the "Jump 1" trigger.
    /// </summary>
    public void Jump(float jumpValue)
    {
        if (kart.Thrust > 0)
        {
            kartAnimator.SetTrigger("Jump 1");
            kart.Jump(jumpValue);

        }
    }

    public void SpeedBoost()
    {
        kart.SpeedBoost();

    }

    public void KartPenalty()
    {
        kart.SpeedPenalty();
    }

    #endregion
}
