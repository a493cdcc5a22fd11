using UnityEngine;

/// <summary>
/// Feels ahead of a traffic van with rays each physics step and halts its spline movement and wheel
/// spin while any front ray hits something on raycastLayers.
/// </summary>
public class SmartRaycast : MonoBehaviour
{
    private bool frontRayHit;
    public LayerMask raycastLayers;

    public int wideRayDistance = 20;
    public int tightRayDistance = 20;
    public int longRayDistance = 20;
    public int sideRayDistance = 4;

    public bool sideTurn1;
    public bool sideTurn;
    public SplineMoveReference TrafficVan;
    public float Speed;

    public GameObject[] Wheels;

    void Start()
    {
    }

    [System.Serializable]
    public class SplineMoveReference
    {
        public SWS.splineMove moveRef;
    }

    /// <summary>
    /// Rays run in FixedUpdate so the frontRayHit flag follows physics positions; Update then reads
    /// the latest flag each frame.
    /// </summary>
    void FixedUpdate()
    {
        FixedRaycasts();
    }

    void Update()
    {
        if (Time.timeScale != 0 && frontRayHit == false)
        {
            // Wheel spin is per frame, not scaled by deltaTime, so Speed is degrees per rendered
            // frame and spin rate follows frame rate.
            foreach (var Wheel in Wheels)
            {
                Wheel.transform.Rotate(Vector3.right * Speed);
            }
        }
        else if (frontRayHit || Time.timeScale == 0)
        {
            foreach (var Wheel in Wheels)
            {
                // Rotating by zero leaves the wheels where they are; stopping depends on skipping
                // the spin branch above.
                Wheel.transform.Rotate(Vector3.right * 0);
            }
        }

        if (frontRayHit)
        {
            // Pause and Resume are called every frame, not only when the flag changes.
            TrafficVan.moveRef.Pause(0);
        }
        else if (!frontRayHit)
        {
            TrafficVan.moveRef.Resume();
        }
        // sideTurn1 is set by the -90 degree (left) side ray, so an object on that side nudges the
        // van one unit per second along its local right, away from it.
        if (sideTurn1)
        {
            transform.Translate(Vector3.right * Time.deltaTime);
        }
    }

    void FixedRaycasts()
    {
        bool rightTightRayHit = false;
        bool leftWideRayHit = false;
        bool leftTightRayHit = false;
        bool longRayHit = false;
        // Forward in world space; each probe is this vector turned about the van's up axis by a
        // fixed angle.
        Vector3 fwd = transform.TransformDirection(Vector3.forward);
        RaycastHit hit;

        Debug.DrawRay(transform.position, Quaternion.AngleAxis(7, this.transform.up) * fwd * tightRayDistance, Color.white);
        Debug.DrawRay(transform.position, Quaternion.AngleAxis(-7, this.transform.up) * fwd * tightRayDistance, Color.white);
        Debug.DrawRay(transform.position, Quaternion.AngleAxis(0, this.transform.up) * fwd * longRayDistance, Color.white);
        Debug.DrawRay(transform.position, Quaternion.AngleAxis(90, this.transform.up) * fwd * sideRayDistance, Color.white);
        Debug.DrawRay(transform.position, Quaternion.AngleAxis(-90, this.transform.up) * fwd * sideRayDistance, Color.white);

        //WideRay Check
        if (Physics.Raycast(transform.position, Quaternion.AngleAxis(-25, this.transform.up) * fwd, out hit, wideRayDistance, raycastLayers))
        {
            Debug.DrawRay(transform.position, Quaternion.AngleAxis(-25, this.transform.up) * fwd * wideRayDistance, Color.red);
            leftWideRayHit = true;
        }
        else
        {
            leftWideRayHit = false;
        }
        //TightRay Right Check
        if (Physics.Raycast(transform.position, Quaternion.AngleAxis(7, this.transform.up) * fwd, out hit, tightRayDistance, raycastLayers))
        {
            Debug.DrawRay(transform.position, Quaternion.AngleAxis(7, this.transform.up) * fwd * tightRayDistance, Color.red);
            rightTightRayHit = true;
        }
        else
        {
            rightTightRayHit = false;
        }
        //TightRay Left Check
        if (Physics.Raycast(transform.position, Quaternion.AngleAxis(-7, this.transform.up) * fwd, out hit, tightRayDistance, raycastLayers))
        {
            Debug.DrawRay(transform.position, Quaternion.AngleAxis(-7, this.transform.up) * fwd * tightRayDistance, Color.red);
            leftTightRayHit = true;
        }
        else
        {
            leftTightRayHit = false;
        }
        //SideRay Check
        if (Physics.Raycast(transform.position, Quaternion.AngleAxis(90, this.transform.up) * fwd, out hit, sideRayDistance, raycastLayers))
        {
            Debug.DrawRay(transform.position, Quaternion.AngleAxis(90, this.transform.up) * fwd * sideRayDistance, Color.red);
            // Side hits set only sideTurn and sideTurn1 and never frontRayHit, so a van keeps
            // moving with something beside it.
            sideTurn = true;

        }
        else
        {
            sideTurn = false;
        }
        //SideRay Check 2
        if (Physics.Raycast(transform.position, Quaternion.AngleAxis(-90, this.transform.up) * fwd, out hit, sideRayDistance, raycastLayers))
        {
            Debug.DrawRay(transform.position, Quaternion.AngleAxis(-90, this.transform.up) * fwd * sideRayDistance, Color.red);
            sideTurn1 = true;
        }
        else
        {
            sideTurn1 = false;
        }

        // The straight-ahead ray catches what lies between the tight rays.
        if (Physics.Raycast(transform.position, Quaternion.AngleAxis(0, this.transform.up) * fwd, out hit, longRayDistance, raycastLayers))
        {
            Debug.DrawRay(transform.position, Quaternion.AngleAxis(0, this.transform.up) * fwd * longRayDistance, Color.red);
            longRayHit = true;
        }


        // The wide, two tight and long rays stop the van.
        if (leftTightRayHit || leftWideRayHit || rightTightRayHit || longRayHit)
        {
            frontRayHit = true;
        }
        else
        {
            frontRayHit = false;
        }
    }
}
