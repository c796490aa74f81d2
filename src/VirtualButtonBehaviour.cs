/*
 * Adds nothing to VirtualButtonAbstractBehaviour; the component factory attaches it through
 * AddVirtualButtonBehaviour.
 */
using UnityEngine;

public class VirtualButtonBehaviour : VirtualButtonAbstractBehaviour
{
}
