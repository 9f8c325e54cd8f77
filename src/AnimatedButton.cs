/*
 * Handles pointer-down on a UI element: a left press while interactable and active sets the
 * Animator's "Pressed" trigger, then raises the serialized onClick event 0.1 seconds later, after
 * the trigger.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class AnimatedButton : UIBehaviour, IPointerDownHandler {

	public bool interactable = true;
	[SerializeField]
	private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
	private Animator m_animator;

	protected override void Start()
	{
		base.Start();
		m_animator = GetComponent<Animator>();
	}

	public ButtonClickedEvent onClick
	{
		get {return m_OnClick;}
		set {m_OnClick = value;}
	}

	[Serializable]
	public class ButtonClickedEvent : UnityEvent {}

	public virtual void OnPointerDown (PointerEventData eventData)
	{
		if (eventData.button != PointerEventData.InputButton.Left || !interactable)
			return;

		Press();
	}

	private void Press()
	{
		if (!IsActive())
			return;
		m_animator.SetTrigger("Pressed");
		// Invoke looks up InvokeOnClickAction by this name string, so renaming that method stops
		// onClick from firing without any compile error.
		Invoke("InvokeOnClickAction", 0.1f);
	}
	
	private void InvokeOnClickAction() {
		m_OnClick.Invoke();
	}
}
