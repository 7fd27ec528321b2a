/*
 * Lets the player grab a ball with the mouse, drag it within bounds and throw it. Update raycasts
 * on press against the Ball layer, freezes the ball's physics, marks it shot and moves it with the
 * cursor while held. FixedUpdate then launches it, turning the mouse travel since touchPos1 into a
 * force and filling the power bar with a random value from the speed band. The power bar is zeroed
 * while a ball is held and again 2 s after release.
 */
using UnityEngine;
using UnityEngine.UI;

public class BallController : MonoBehaviour
{
    public Vector3 pos;
    public Image powerSlider;

    private Ray ray;
    private RaycastHit hit;
    private GameObject chooseBall;
    private Vector3 touchPos1;
    private Vector3 touchPos2;
    private float timer;
    private Vector3 spacePos;
    private Vector3 offset;
    private Vector3 targetPos;
    private Rigidbody chooseBallRig;
    private float shooterTimer;
    private float canHidePowerTimer;
    private float speedTimer;

    private void Update()
    {
        // A time scale of 0 ignores presses, so no ball can be grabbed while paused.
        if (Input.GetMouseButtonDown(0) && Time.timeScale != 0)
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            touchPos1 = Input.mousePosition;
            if (Physics.Raycast(ray, out hit, 10.0f, LayerMask.GetMask("Ball")))
            {         
                chooseBall = hit.transform.gameObject;
                chooseBallRig = chooseBall.GetComponent<Rigidbody>();
                chooseBall.GetComponent<Ball>().isShot = true;
                chooseBallRig.velocity = Vector3.zero;
                chooseBallRig.angularVelocity = Vector3.zero;
                chooseBallRig.useGravity = false;
                spacePos = Camera.main.WorldToScreenPoint(chooseBall.transform.position);
                // offset keeps the grabbed point under the cursor, so the ball doesn't jump to
                // center on the cursor.
                offset = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, spacePos.z)) - chooseBall.transform.position;
            }
        }
        if(chooseBall != null)
        {
            speedTimer += Time.deltaTime;
            canHidePowerTimer = 0;
            powerSlider.fillAmount = 0.0f;
            shooterTimer += Time.deltaTime;
            targetPos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, spacePos.z)) - offset;
            // Targets below y = -0.98 or outside -0.45 < x < 0.45 are skipped, leaving the ball at
            // its last valid spot.
            if (targetPos.y>-0.98f&& targetPos.x > -0.45f && targetPos.x < 0.45f)
            {
                chooseBall.transform.position = targetPos;
            }
        }
        else
        {
            canHidePowerTimer += Time.deltaTime;
            if(canHidePowerTimer >= 2.0f)
            {
                powerSlider.fillAmount = 0.0f;
            }
        }
        // Time builds while the cursor differs from touchPos1; past 0.3 s only x is refreshed, so
        // vertical travel counts from the press and horizontal travel only from the last refresh.
        if (touchPos1 != Input.mousePosition)
        {
            timer += Time.deltaTime;
        }
        if (timer > 0.3f)
        {
            touchPos1 = new Vector3(Input.mousePosition.x, touchPos1.y, touchPos1.z);
            timer = 0.0f;
        }
    }

    private void FixedUpdate()
    {
        if(chooseBall != null)
        {
            // A throw follows the release, seen at the first physics step after it even when its
            // frame had none, and is forced once the ball is dragged above y = -0.5 or held
            // longer than 1 s.
            if (!Input.GetMouseButton(0) || chooseBall.transform.position.y > -0.5f || shooterTimer > 1.0f)
            {
                SoundManager.go.PlaySound(10);
                Congratulate.shotCount++;
                touchPos2 = Input.mousePosition;
                float directionXSize = (touchPos2.x - touchPos1.x) / 3 ;
                // Vertical travel is scaled to 670 units per screen height: a swipe of half the
                // screen gives 335.
                float directionYSize = (touchPos2.y - touchPos1.y) / Screen.height * 670;
                // Quicker swipes give more speed: 335 units over 0.5 s gives 335 / 0.5 / 10 + 100
                // = 167, capped at 310.
                float speedSize = directionYSize / shooterTimer / 10 + 100;
                if (speedSize > 310)
                {
                    speedSize = 310;
                }
                float sliderSize = 0.0f, speedRatio = 0.0f;
                if (directionXSize > 20)
                {
                    directionXSize = 20;
                }
                if (directionXSize < -20)
                {
                    directionXSize = -20;
                }
                // 167 falls in the lowest band: bar between 0.4 and 0.75, speedRatio the bar plus
                // 0.2; only the middle band uses a fixed ratio of 1.
                if (speedSize < 180)
                {
                    sliderSize = Random.Range(0.4f, 0.75f);
                    speedRatio = sliderSize + 0.2f;
                }
                else if (speedSize >= 180 && speedSize < 250)
                {
                    sliderSize = Random.Range(0.75f, 0.85f);
                    speedRatio = 1;
                }
                else if (speedSize >= 250)
                {
                    sliderSize = Random.Range(0.85f,1);
                    speedRatio = sliderSize + 0.2f;
                }
                powerSlider.fillAmount = sliderSize;
                // Upward force falls as the swipe grows: with directionY 335 it is 320 - 5 * 8.375
                // = 278.125 times speedRatio, and all three parts are then scaled by 2.25.
                chooseBallRig.AddForce(new Vector3(directionXSize, (320 - 5*(directionYSize/40))*speedRatio, pos.z)*1.5f*1.5f);
                chooseBallRig.useGravity = true;
                // Clearing chooseBall ends the drag, so Update starts the 2 s countdown that
                // clears the power bar.
                chooseBall = null;
                shooterTimer = 0;
            }
        }
    }
}
