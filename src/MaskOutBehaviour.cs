using UnityEngine;


/// <summary>
/// A custom handler that sets the MaskOut material if QCAR is up and running
/// </summary>
public class MaskOutBehaviour : MaskOutAbstractBehaviour
{
    void Start()
    {
        // The mask applies only while QCAR is running; otherwise the renderer keeps its own
        // materials.
        if (QCARRuntimeUtilities.IsQCAREnabled())
        {
            // we need to use a copy of the material, 
            // otherwise both left and right eye will be using the same masking material
            var numMaterialsRequired = renderer.materials.Length;
            if (numMaterialsRequired == 1)
            {
                renderer.sharedMaterial = maskMaterial ;
            }
            else
            {
                //we have to create an array with the same number of references as existing materials
                Material[] outMaterialCopies = new Material[numMaterialsRequired];
                // One reference per existing slot, so every submesh gets the mask and the slot
                // count stays the same.
                for (int i = 0; i < numMaterialsRequired; i++)
                {
                    outMaterialCopies[i] = maskMaterial;
                }
                renderer.sharedMaterials = outMaterialCopies;
            }
        }
    }
}
