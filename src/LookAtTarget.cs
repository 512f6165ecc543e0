/*
 * Turns a head toward a target while the target is inside this object's trigger and within
 * maxLookAngle of the body's forward direction, easing in and out. Trigger callbacks only set
 * flags; LateUpdate, running after animation, recomputes the angle and blends the head from the
 * body's rotation.
 */
using UnityEngine;

public class LookAtTarget : MonoBehaviour
{
    public float maxLookAngle = 80;
    public Transform target;
    public Transform head;
    public Transform body;
    public float dampTime = 2f;
    private bool inTrigger;
    private bool lookAtTarget;
    private float timeInTrigger;
    private float angle;

    void OnTriggerEnter()
    {
        inTrigger = true;
        // A small positive start weight, so LateUpdate starts blending before the first angle
        // check.
        timeInTrigger = Time.deltaTime;
    }

    void OnTriggerExit()
    {
        inTrigger = false;
        lookAtTarget = false;
    }

    void LateUpdate()
    {
        if (null == body || null == head)
        {
            return;
        }
        if (null == target)
        {
            return;
        }
        if (inTrigger)
        {
            Vector3 toTarget = target.position - body.position;
            Vector3 forwardVector = body.forward;
            angle = Vector3.Angle(toTarget, forwardVector);
            if (angle > maxLookAngle)
            {
                lookAtTarget = false;
            }
            else
            {
                lookAtTarget = true;
            }
        }

        if (lookAtTarget || timeInTrigger > 0)
        {
            if (lookAtTarget)
            {
                timeInTrigger = Mathf.Min(1, timeInTrigger + Time.deltaTime * dampTime);
            }
            else
            {
                timeInTrigger = timeInTrigger - Time.deltaTime * dampTime;
            }

            Quaternion rotationToTarget = Quaternion.LookRotation(target.position - head.position);
            // The weight scales with maxLookAngle/angle and Slerp clamps it to 1: with
            // maxLookAngle 80 and angle 40, a weight of 0.5 already turns the head fully.
            head.rotation = Quaternion.Slerp(body.rotation, rotationToTarget, (maxLookAngle / angle) * timeInTrigger);
        }
    }
}
