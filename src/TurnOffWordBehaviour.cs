using UnityEngine;

/// <summary>
/// This MonoBehaviour related to special option on QCARBehaviour inspector
/// "Turn Off Mesh Rendering At Runtime" which could remove mesh rendering for all renderers which is attached 
/// </summary>
public class TurnOffWordBehaviour : MonoBehaviour
{
    /// <summary>
    /// The renderer and Text child are removed only while QCAR is running; otherwise the word stays
    /// visible.
    /// </summary>
    void Awake()
    {
        //if QCAR is enable
        if (QCARRuntimeUtilities.IsQCAREnabled())
        {
            //get Mesh Renderer component and the "Text" child
            MeshRenderer mrend = GetComponent<MeshRenderer>();
            Object.Destroy(mrend);
            // Looks only at a direct child named Text; a deeper or missing one is left alone.
            Transform t = transform.FindChild("Text");
            if (t != null)
            {
                Object.Destroy(t.gameObject);
            }
        }
    }
}
