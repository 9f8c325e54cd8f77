/*
 * Opens a popup by cloning popupPrefab, activating it at zero scale and parenting it under the
 * object named "Canvas", which Start finds.
 */
using UnityEngine;

public class InfoPopup1 : MonoBehaviour {

	public GameObject popupPrefab;
	protected Canvas m_canvas;
	
	protected void Start()
	{
		var canvas = GameObject.Find("Canvas");
		m_canvas = canvas.GetComponent<Canvas>();
	}

	public virtual void OpenPopup()
	{
		var go = Instantiate(popupPrefab);
		go.SetActive(true);
		go.transform.localScale = Vector3.zero;
		go.transform.SetParent(m_canvas.transform, false);
	}
	
	
}
