// A small working replacement for the parts of the NGUI interface kit that the scripts call (global
// namespace, as the kit has it), written from those calls: event delegates, buttons, labels, textures,
// the grid, position and rotation tweens, and the inventory example's classes. Nothing is drawn; the
// host sends OnClick and OnPress to the object that is touched.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate
{
	public MonoBehaviour target;
	public string methodName;
	public object[] parameters;

	public EventDelegate() { }
	public EventDelegate(MonoBehaviour target, string methodName, params object[] parameters)
	{
		this.target = target;
		this.methodName = methodName;
		this.parameters = parameters;
	}

	// Does nothing when unwired or when the target is gone.
	public void Execute()
	{
		if (target == null || string.IsNullOrEmpty(methodName)) return;
		MethodInfo m = null;
		for (Type t = target.GetType(); m == null && t != null; t = t.BaseType)
			m = t.GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
		m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, parameters == null || parameters.Length == 0 ? null : parameters, null);
	}

	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate d in list.ToArray()) d.Execute();
	}
}

public class UIButton : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();
	public bool isEnabled = true;
	void OnClick() { if (isEnabled) EventDelegate.Execute(onClick); }
}

public class UIEventTrigger : MonoBehaviour
{
	public List<EventDelegate> onPress = new List<EventDelegate>();
	public List<EventDelegate> onRelease = new List<EventDelegate>();
	void OnPress(bool pressed) { EventDelegate.Execute(pressed ? onPress : onRelease); }
}

public class UILabel : MonoBehaviour { public string text = ""; }

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
	public Rect uvRect = new Rect(0, 0, 1, 1);
	public float fillAmount = 1;
}

// Lays its children out in a row on the Update after repositionNow is set.
public class UIGrid : MonoBehaviour
{
	public float cellWidth = 100;
	public bool repositionNow;
	void Update()
	{
		if (!repositionNow) return;
		repositionNow = false;
		for (int i = 0; i < transform.childCount; i++) transform.GetChild(i).localPosition = new Vector3(i * cellWidth, 0, 0);
	}
}

// Plays while enabled: once (then runs onFinished and turns itself off), in a loop, or back and forth.
public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once, Loop, PingPong }
	public Style style;
	public float duration = 1;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	float factor;
	float direction = 1;

	void Update()
	{
		factor += direction * Time.deltaTime / duration;
		if (style == Style.Loop && factor > 1) factor -= 1;
		if (style == Style.PingPong && (factor > 1 || factor < 0)) direction = -direction;
		Sample(Mathf.Clamp01(factor));
		if (style == Style.Once && factor >= 1)
		{
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
	}
	protected abstract void Sample(float f);
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void Sample(float f) { transform.localPosition = Vector3.Lerp(from, to, f); }
}

public class TweenRotation : UITweener
{
	public Vector3 from, to = new Vector3(0, 0, 360);
	protected override void Sample(float f) { Vector3 r = Vector3.Lerp(from, to, f); transform.rotation = Quaternion.Euler(r.x, r.y, r.z); }
}

public static class NGUITools
{
	// Both ends included.
	public static int RandomRange(int min, int max) { return UnityEngine.Random.Range(min, max + 1); }
}

[Serializable]
public class InvBaseItem
{
	public enum Slot { None, Weapon, Shield, Body, Head }
	public string name;
	public Slot slot;
	public int minItemLevel = 1, maxItemLevel = 50;
}

public class InvGameItem
{
	public enum Quality { Q0, Q1, Q2, Q3, Q4, Q5, Q6, Q7, Q8, Q9, Q10, Q11 }
	public readonly int id;
	public readonly InvBaseItem baseItem;
	public Quality quality;
	public int itemLevel;
	public InvGameItem(int id, InvBaseItem baseItem) { this.id = id; this.baseItem = baseItem; }
	public string name { get { return baseItem.name; } }
}

// An item's ID is its database's place in the list times 65536, plus its place in that database.
public class InvDatabase : MonoBehaviour
{
	public static List<InvDatabase> list = new List<InvDatabase>();
	public List<InvBaseItem> items = new List<InvBaseItem>();
	void Awake()
	{
		list.RemoveAll(d => d == null);
		list.Add(this);
	}
	public static InvBaseItem FindByID(int id)
	{
		int db = id >> 16, index = id & 0xFFFF;
		return db < list.Count && index < list[db].items.Count ? list[db].items[index] : null;
	}
}

public class InvEquipment : MonoBehaviour
{
	readonly Dictionary<InvBaseItem.Slot, InvGameItem> items = new Dictionary<InvBaseItem.Slot, InvGameItem>();
	public InvGameItem Equip(InvGameItem item) { return Replace(item.baseItem.slot, item); }
	// Returns what was in the slot; an item of another slot is handed back unchanged.
	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		if (item != null && item.baseItem.slot != slot) return item;
		InvGameItem was = GetItem(slot);
		items[slot] = item;
		return was;
	}
	public InvGameItem GetItem(InvBaseItem.Slot slot) { InvGameItem i; return items.TryGetValue(slot, out i) ? i : null; }
}

// Shows the observed item's name on its label; a tap swaps the item being carried into the slot.
public abstract class UIItemSlot : MonoBehaviour
{
	public static InvGameItem carried;
	public UILabel label;
	protected abstract InvGameItem observedItem { get; }
	protected abstract InvGameItem Replace(InvGameItem item);
	void Update() { label.text = observedItem == null ? "" : observedItem.name; }
	void OnClick() { carried = Replace(carried); }
}
