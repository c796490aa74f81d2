/*
 * Requires a Camera and gives its base an AndroidUnityPlayer at construction.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class QCARBehaviour: QCARAbstractBehaviour
{
	QCARBehaviour()
	{
		mAndroidUnityPlayer = new AndroidUnityPlayer();
	}
}
