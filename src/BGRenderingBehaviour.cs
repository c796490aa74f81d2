using UnityEngine;


/// <summary>
/// A custom Behaviour to render the video background only via script
/// </summary>
public class BGRenderingBehaviour : BGRenderingAbstractBehaviour
{
    // Empty, only needed so it can be seen in the Editor
}
