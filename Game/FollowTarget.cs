using UnityEngine;

public class FollowTarget : MonoBehaviour {

    public bool Position = true;

    public bool PosX = true;

    public bool PosY = true;

    public bool PosZ = true;

    public bool Rotation = true;

    public Transform Target;

    public bool trackMainCamera = false;

    public float LerpDelay = 0.0f;

    /// <summary>
    /// LateUpdate runs after targets have moved this frame, so following does not lag a frame
    /// behind.
    /// </summary>
    void LateUpdate () {
        /// Check to see if our target is active, in the rare case there is no current targeting, simply select
        /// The main camera until / unless a new target is explicitly assigned. To do this we have to verify that the camera is
        // tagged Main for this to be searchable using the tag/find function
        if (Target == null || (Target.gameObject.activeInHierarchy == false && trackMainCamera))
        {
            GameObject mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
            if(mainCamera != null)
            {
                Target = mainCamera.transform;
            }
            else
            {
            }
        }
        else if(Target == null || Target.gameObject.activeInHierarchy == false)
        {
            /// If target is not null and targeted object is inactive in hierarchy just return
            return;
        }


        if (Target)
        {
            /// Position
            if (Position)
            {
                Vector3 p = transform.position;
                if(LerpDelay >  0)
                {
                    // Moves a fraction deltaTime/LerpDelay of the gap each frame, e.g. 0.016/0.1
                    // is about 16 percent, so it eases toward the target; at LerpDelay 0 it snaps.
                    p = Vector3.Lerp(transform.position, Target.transform.position, Time.deltaTime / LerpDelay);
                }
                else
                {
                    p = Target.transform.position;
                }


                // Axes that are switched off keep their current value, so only the chosen axes
                // follow.
                if (!PosX)
                {
                    p.x = transform.position.x;
                }

                if (!PosY)
                {
                    p.y = transform.position.y;
                }

                if (!PosZ)
                {
                    p.z = transform.position.z;
                }


                transform.position = p;
            }




            /// Rotation
            if (Rotation)
            {
                if (LerpDelay > 0)
                {
                    transform.rotation = Quaternion.Lerp(transform.rotation, Target.transform.rotation, Time.deltaTime / LerpDelay);
                }
                else
                {
                    transform.rotation = Target.transform.rotation;
                }
            }

        }
    }

}
