using UnityEngine;

/// <summary>
/// This MonoBehaviour related to special option on QCARBehaviour inspector
/// "Turn Off Mesh Rendering At Runtime" which could remove mesh rendering for all renderers which is attached 
/// </summary>
public class TurnOffBehaviour : TurnOffAbstractBehaviour
{
    /// <summary>
    /// The mesh is removed only while QCAR is running. Object.Destroy takes effect at the end of
    /// the frame, not immediately.
    /// </summary>
    void Awake()
    {
        //if QCAR is enable
        if (QCARRuntimeUtilities.IsQCAREnabled())
        {
            //get Mesh Renderer and Mesh Filter components
            MeshRenderer mrend = GetComponent<MeshRenderer>();
            Object.Destroy(mrend);

            MeshFilter mfilt = GetComponent<MeshFilter>();
            Object.Destroy(mfilt);
        }
    }
}
