/*
 * Copies the inspector sorting settings onto this object's Canvas once, on the first Update, then
 * sets bInit so later frames skip it.
 */
using UnityEngine;

public class UICanvasOrder : MonoBehaviour
{
	public bool overrideSorting;
	public string sortingLayerName;
	public int sortingOrder;
	public bool bInit;

	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (!bInit) 
		{
			var canvas = gameObject.GetComponent<Canvas>();
			canvas.overrideSorting = overrideSorting;
			canvas.sortingLayerName = sortingLayerName;
			canvas.sortingOrder = sortingOrder; 
			bInit = true;
		}
		
	}
}
