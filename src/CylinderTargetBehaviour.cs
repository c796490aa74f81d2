using UnityEngine;

/// <summary>
/// Concrete subclass so the abstract behaviour can be added as a component.
/// </summary>
public class CylinderTargetBehaviour : CylinderTargetAbstractBehaviour
{
    // Empty, only needed so it exposes a Component in the Unity editor
}
