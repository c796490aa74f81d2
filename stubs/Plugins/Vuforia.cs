// Stand-in for the Vuforia (QCAR) SDK: the abstract behaviours the scripts subclass, the tracker's reports and the component factory.
using System.Collections.Generic;
using UnityEngine;

public static class QCARRuntimeUtilities
{
	public static bool IsQCAREnabled()
	{
		return Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;
	}
}

public class AndroidUnityPlayer { }

public interface ITrackableEventHandler
{
	void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
}

public abstract class TrackableBehaviour : MonoBehaviour
{
	public enum Status { NOT_FOUND, DETECTED, TRACKED, EXTENDED_TRACKED }

	Status status;
	List<ITrackableEventHandler> handlers = new List<ITrackableEventHandler>();

	public string TrackableName { get { return gameObject.name; } }

	public void RegisterTrackableEventHandler(ITrackableEventHandler trackableEventHandler)
	{
		handlers.Add(trackableEventHandler);
	}

	public void OnTrackerUpdate(Status newStatus)
	{
		Status previous = status;
		status = newStatus;
		foreach (ITrackableEventHandler handler in handlers.ToArray())
			handler.OnTrackableStateChanged(previous, newStatus);
	}
}

public abstract class QCARAbstractBehaviour : MonoBehaviour
{
	protected AndroidUnityPlayer mAndroidUnityPlayer;
	bool reported;

	// The tracker reports every trackable as not found until a target is seen.
	void Update()
	{
		if (reported) return;
		reported = true;
		foreach (TrackableBehaviour trackable in Object.FindObjectsOfType(typeof(TrackableBehaviour)))
			trackable.OnTrackerUpdate(TrackableBehaviour.Status.NOT_FOUND);
	}
}

public abstract class ImageTargetAbstractBehaviour : TrackableBehaviour { }
public abstract class MultiTargetAbstractBehaviour : TrackableBehaviour { }
public abstract class CylinderTargetAbstractBehaviour : TrackableBehaviour { }
public abstract class MarkerAbstractBehaviour : TrackableBehaviour { }
public abstract class WordAbstractBehaviour : TrackableBehaviour { }
public abstract class MaskOutAbstractBehaviour : MonoBehaviour { public Material maskMaterial; }
public abstract class TurnOffAbstractBehaviour : MonoBehaviour { }
public abstract class VirtualButtonAbstractBehaviour : MonoBehaviour { }
public abstract class BGRenderingAbstractBehaviour : MonoBehaviour { }
public abstract class CloudRecoAbstractBehaviour : MonoBehaviour { }
public abstract class DataSetLoadAbstractBehaviour : MonoBehaviour { }
public abstract class KeepAliveAbstractBehaviour : MonoBehaviour { }
public abstract class SetBGCameraLayerAbstractBehaviour : MonoBehaviour { }
public abstract class TextRecoAbstractBehaviour : MonoBehaviour { }
public abstract class UserDefinedTargetBuildingAbstractBehaviour : MonoBehaviour { }
public abstract class WebCamAbstractBehaviour : MonoBehaviour { }

public interface IBehaviourComponentFactory
{
	MaskOutAbstractBehaviour AddMaskOutBehaviour(GameObject gameObject);
	VirtualButtonAbstractBehaviour AddVirtualButtonBehaviour(GameObject gameObject);
	TurnOffAbstractBehaviour AddTurnOffBehaviour(GameObject gameObject);
	ImageTargetAbstractBehaviour AddImageTargetBehaviour(GameObject gameObject);
	MarkerAbstractBehaviour AddMarkerBehaviour(GameObject gameObject);
	MultiTargetAbstractBehaviour AddMultiTargetBehaviour(GameObject gameObject);
	CylinderTargetAbstractBehaviour AddCylinderTargetBehaviour(GameObject gameObject);
	WordAbstractBehaviour AddWordBehaviour(GameObject gameObject);
}

public static class BehaviourComponentFactory
{
	public static IBehaviourComponentFactory Instance { get; set; }
}
