/*
 * Static UI helpers: opening a popup dialog on the overlay canvas and testing a point against a
 * RectTransform's world-space box.
 */
using UnityEngine;

public class Util : MonoBehaviour 
{
	public static PopupDialog Popup (PopupDialog.PopupCallback callback, string bodyText,string yesText, string noText = null, bool defaultButton = false ) 
	{
		// Any current popup is aborted through ButtonPanel before the new one is built.
		ButtonPanel.AbortPopup ();
		var parent = GameObject.Find ("OverlayCanvas");
		//instantiate 
		var obj = Instantiate (Resources.Load ("Prefabs/Menus/PopUpDialog")) as GameObject;
		
		//have the instance look same as parent
		obj.transform.SetParent (parent.transform,false);
		
		PopupDialog popup = obj.GetComponent<PopupDialog> ();
		
		// Button labels are upper-cased; a null noText stays null.
		popup.Launch(callback, bodyText, yesText.ToUpper (), noText != null ? noText.ToUpper () : null, defaultButton);
		
		ButtonPanel.isPopupActive = true;
		
		return popup;
	}

    public static bool IsPointInObject (GameObject obj, Vector3 pos )
    {
        bool isPointInObject = false;

        // Get the rectangular bounding box of your UI element
        RectTransform rt = ( RectTransform )obj.GetComponent ( typeof( RectTransform ) );
        Vector3[] corners = new Vector3[4];
        // GetWorldCorners fills bottom-left, top-left, top-right and bottom-right in that order,
        // so corners 0 and 2 bound the box.
        rt.GetWorldCorners ( corners );

        // Check if the mouse position is in the rectangle
        if ( pos.x > corners[0 ].x && pos.x < corners[2 ].x && pos.y > corners[0 ].y && pos.y < corners[2 ].y )
        {
            isPointInObject = true;
        }

        // The comparisons are strict, so a point exactly on an edge counts as outside.
        return isPointInObject;

    }
    
    /// <summary>
    /// Returns -1, 0 or 1 on each axis for left or below, within, or right or above the box; e.g. a
    /// point to the right of the box and within its height gives (1, 0).
    /// </summary>
    public static Vector2 GetRelativePositionFromObject (GameObject obj, Vector3 pos) {
    	Vector2 relativePosition = Vector2.zero;
    	
    	 // Get the rectangular bounding box of your UI element
        RectTransform rt = ( RectTransform )obj.GetComponent ( typeof( RectTransform ) );
        Vector3[] corners = new Vector3[4];
        rt.GetWorldCorners ( corners );
        
        if(pos.x > corners[2 ].x) {
        	relativePosition.x = 1.0f;
        }
        
        if(pos.x < corners[0 ].x) {
        	relativePosition.x = -1.0f;
        }
        
        if(pos.y > corners[2 ].y) {
        	relativePosition.y = 1.0f;
        }
        
        if(pos.y < corners[0 ].y) {
        	relativePosition.y = -1.0f;
        }

        return relativePosition;
    }

}
