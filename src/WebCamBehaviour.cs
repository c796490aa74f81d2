using UnityEngine;

/// <summary>
/// A custom Behaviour to send webcam texture information to native
/// </summary>
[RequireComponent(typeof(Camera))]
public class WebCamBehaviour : WebCamAbstractBehaviour
{
    // Empty, no functionality except showing as a Component
}
