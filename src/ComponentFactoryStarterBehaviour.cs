/*
 * Sets the shared BehaviourComponentFactory instance to a new VuforiaBehaviourComponentFactory
 * during Awake.
 */
using UnityEngine;

public class ComponentFactoryStarterBehaviour : MonoBehaviour
{
    private void Awake()
    {
        BehaviourComponentFactory.Instance = new VuforiaBehaviourComponentFactory();
    }
}
