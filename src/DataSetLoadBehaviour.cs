using UnityEngine;

/// <summary>
/// Concrete subclass so the abstract behaviour can be added as a component.
/// </summary>
public class DataSetLoadBehaviour : DataSetLoadAbstractBehaviour
{
    // Empty, only needed so it is exposed a Component in the Unity editor
}
