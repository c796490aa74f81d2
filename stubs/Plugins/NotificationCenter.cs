// Stand-in for the NotificationCenter community script: the scripts' message bus, delivered through SendMessage.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NotificationCenter
{
	static NotificationCenter defaultCenter;
	Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>>();

	public static NotificationCenter DefaultCenter
	{
		get { return defaultCenter ?? (defaultCenter = new NotificationCenter()); }
	}

	public void AddObserver(Component observer, string name)
	{
		if (!observers.ContainsKey(name)) observers[name] = new List<Component>();
		observers[name].Add(observer);
	}

	public void PostNotification(Component aSender, string aName)
	{
		PostNotification(aSender, aName, null);
	}

	public void PostNotification(Component aSender, string aName, Hashtable aData)
	{
		List<Component> list;
		if (!observers.TryGetValue(aName, out list)) return;
		list.RemoveAll(observer => !observer);
		Notification notification = new Notification(aSender, aName, aData);
		foreach (Component observer in list.ToArray())
			observer.SendMessage(aName, notification);
	}

	public class Notification
	{
		public Component sender;
		public string name;
		public Hashtable data;

		public Notification(Component aSender, string aName, Hashtable aData)
		{
			sender = aSender;
			name = aName;
			data = aData;
		}
	}
}
