using UnityEngine;

/// <summary>
/// A MonoBehaviour that sets background camera layer on Start
/// </summary>
[RequireComponent(typeof(Camera))]
public class SetBGCameraLayerBehaviour : SetBGCameraLayerAbstractBehaviour 
{
    // Empty here, needed to expose the behaviour in the component menu
}
