using UnityEngine;

/// <summary>
/// A MonoBehaviour that continously sends keep-alive responses to Android
/// </summary>
[RequireComponent (typeof(QCARBehaviour))]
public class KeepAliveBehaviour : KeepAliveAbstractBehaviour 
{
    // Empty here, needed to expose the behaviour in the component menu
}
