/*
 * Opens a fixed web page in the browser when a pointer is released over it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class FaceBookButton : MonoBehaviour , IPointerUpHandler{

	public void  OnPointerUp (PointerEventData eventData)
	{
		Application.OpenURL("https://www.facebook.com/ExampleStudioGames");
	}
}
