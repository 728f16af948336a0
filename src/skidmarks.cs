/*
 * Lays skidmarks for one wheel. On each physics step SkidmarkController reads the WheelCollider's
 * ground hit, and when sideways slip exceeds startSlipValue it passes a point, normal and
 * intensity to the scene's Skidmarks object. The index returned is stored and passed back on the
 * next call. markSection holds per-section data.
 */
using UnityEngine;

// Section of a skidmark
[System.Serializable]
public class markSection
{
    public Vector3 pos;
    public Vector3 normal;
    public Vector4 tangent;
    public Vector3 posl;
    public Vector3 posr;
    public float intensity;
    public int lastIndex;

    public markSection()
    {
        pos = Vector3.zero;
        normal = Vector3.zero;
        tangent = Vector4.zero;
        posl = Vector3.zero;
        posr = Vector3.zero;
    }
}

[System.Serializable]
public class SkidmarkController : MonoBehaviour
{

    public SkidmarkController()
    {
        startSlipValue = 5;
        // FixedUpdate also stores -1 here when slip falls to the threshold or below, so -1 is
        // passed after each break in sliding.
        lastSkidmark = -1;
    }

    public virtual void Start()
    {
        wheel_col = (WheelCollider)GetComponent(typeof(WheelCollider));
        if (FindObjectOfType(typeof(Skidmarks)))
        {
            skidmarks = (Skidmarks)FindObjectOfType(typeof(Skidmarks));
        } // if
        else
        {
            Debug.Log("No skidmarks object found. Skidmarks will not be drawn. Drag ''SkidmarksManager'' from Prefabs folder, and drop on to your existing scene...");
        } // else
    }

    public virtual void FixedUpdate()
    {
        // If Start found no Skidmarks object, this field stays null and no marks are added.
        if (skidmarks)
        {
            WheelHit wheel_hit = new WheelHit();
            wheel_col.GetGroundHit(out wheel_hit);
            // Example: a sidewaysSlip of -10 gives intensity 10, which is above the default
            // threshold of 5, so AddSkidMark receives 10/25 = 0.4.
            float intensity = Mathf.Abs(wheel_hit.sidewaysSlip);
            if (intensity > startSlipValue)
            {
                // The hit point is moved ahead by twice the distance the vehicle travels in one
                // step.
                Vector3 skidPoint = wheel_hit.point + (2 * vehicle.rigidbody.velocity) * Time.deltaTime;
                lastSkidmark = skidmarks.AddSkidMark(skidPoint, wheel_hit.normal, intensity / 25, lastSkidmark);
            } // if
            else
            {
                lastSkidmark = -1;
            } // else
        } // if
    }

    public GameObject vehicle;

    public float startSlipValue;

    private Skidmarks skidmarks;

    private int lastSkidmark;

    private WheelCollider wheel_col;

    public virtual void Main()
    {}
} // class SkidmarkController
